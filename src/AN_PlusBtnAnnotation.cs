/*
 * Annotation styles for a button: none, bubble or inline, numbered 0 to 2.
 */
using UnityEngine;

public enum AN_PlusBtnAnnotation  {
	ANNOTATION_NONE    = 0,
	ANNOTATION_BUBBLE  = 1,
	ANNOTATION_INLINE  = 2
}
