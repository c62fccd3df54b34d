/*
 * Keeps a single persistent loading-image controller across scene loads. Later copies destroy
 * themselves, static show and hide switch the image, and Update hides it whenever no level is
 * loading.
 */
using UnityEngine;

	public class LoadingScreen : MonoBehaviour
	{
		static LoadingScreen instance;
		private GameObject loadingScreenImage;
		
		void Awake()
		{
			loadingScreenImage = GameObject.Find ("loadingScreenImage");
			if ( instance )
			{
				Destroy( this.gameObject );
				hide ();
				return;
			}

			instance = this;
			instance.loadingScreenImage.SetActive(false);
			DontDestroyOnLoad( this );
		}
		
		void Update()
		{
			if (!Application.isLoadingLevel)
				hide();
		}
		
		public static void show()
		{
			if( !InstanceExists() )
				return;
			
			instance.loadingScreenImage.SetActive (true);
		}

		public static void hide()
		{
			if( !InstanceExists() )
				return;
			
			instance.loadingScreenImage.SetActive (false);
		}
	
		static bool InstanceExists()
		{
			// Unity's object truth test also treats a destroyed instance as absent.
			if( !instance )
				return false;
			return true;
		}
}
