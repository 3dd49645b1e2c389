/*
 * Shows as an FPS label the frame count of the last window of just over one real-time second,
 * toggled with F1.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour { 
	private int 		frame;
	private double 		frameStartTime;
	private float 		fps;
	
	private bool 	bShow;
	
	// Use this for initialization
	void Start () {
	    frameStartTime 	= Time.realtimeSinceStartup;
 		bShow	 		= true;
	}
	
	// Update is called once per frame
	void Update () {
	   	frame++;
 
        // Real time ignores time scale; e.g. 61 frames counted when 1.01 s have passed give fps
        // 61, shown as 61.00.
        if (Time.realtimeSinceStartup - frameStartTime > 1) //1초보다 클경우
        {
            fps		 		= frame;
            frame			= 0;
            frameStartTime	= Time.realtimeSinceStartup;
        }

		if( Input.GetKeyDown( KeyCode.F1 ) )
		{
			if( bShow == true )
				bShow = false;
			else 
				bShow = true;
		}
	}
	
	void OnGUI (){		
		if( bShow == true )
			GUI.Label( new Rect( 0f, 0f, 200f, 20f ), "FPS : " + fps.ToString( "f2" ) );
	}
}
