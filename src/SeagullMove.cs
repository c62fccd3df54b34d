using UnityEngine;

/// <summary>
/// Class capable of making the non-player character (NCP) seagulls move. Each movement is one phase: seagull
/// appears-reaches the limit and disappears.
/// This script is made possible by the SeagullSpawner class, specifically by the Instantiate function that occurs in the Update() 
/// method when the number of seagulls in the game is less than the maximum allowed. Note that the currentSeagulls variable is 
/// increased there, with the value decreasing only when the seagull has passed the right limit of the screen and is destroyed.
/// </summary>
public class SeagullMove : MonoBehaviour
{

    public float speed;
    public bool isMoving;

    private Vector2 min;
    private Vector2 max;

    // Start is called before the first frame update
    void Start()
    {
        isMoving = true;

        min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        max.y += GetComponent<UnityEngine.UI.Image>().sprite.bounds.extents.y;//finish position for the seagull
        min.y -= GetComponent<UnityEngine.UI.Image>().sprite.bounds.extents.y;//starting position for the seagull
    }

    // Update is called once per frame
    void Update()
    {

        // While isMoving is false the bird neither moves nor gets removed, so it keeps its slot in
        // the spawner count.
        if (isMoving == false)
        {
            return;
        }
        Vector2 position = transform.position;
        // Movement is scaled by frame time, so speed is world units per second to the right.
        position = new Vector2(position.x + Time.deltaTime * speed, position.y);

        transform.position = position;
        // The bird is only removed once it is 100 world units past the right edge, so it has fully
        // left the view before it vanishes and the count is freed.
        if (transform.position.x > max.x + 100)
        {
            //gets access to the class of the SeagullGenerator that spawns seagulls
            GameObject gulls = GameObject.Find("SeagullGenerator");
            // Decrementing here is what lets the spawner create a replacement; destroying without
            // it would leave the spawner believing the maximum is still reached.
            gulls.GetComponent<SeagullSpawner>().currentSeagulls--;
            Destroy(gameObject);
        }
    }
}
