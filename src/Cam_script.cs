/*
 * Drives a selection screen where the camera turns between six preset orientations and buttons are
 * hit by raycasts from the "UICamera" camera. Each frame, Update eases the rotation toward the
 * transform picked by cam_pos, handles a click on the sound, menu, next, previous or select
 * button, and rewrites three UISprite names. navigate_cars keeps cam_pos between 1 and 6.
 * select_fun stores cam_pos in saves.Selected_CarPaint and then loads "level_selection".
 */
using UnityEngine;

public class Cam_script : MonoBehaviour {
	public Save_score saves;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	
	/// <summary>
	/// The current choice, 1 to 6. Each value picks one of pos1 to pos6 and is the number stored on
	/// select.
	/// </summary>
	public int cam_pos = 1;
	
	private GameObject UI_target;
	
	public UISprite yourSprite;
	
	void Start () {
	
	}
	
	void Update () 
	{
		// A Slerp factor of 0.05 closes 5 percent of the remaining angle each frame, so a 90
		// degree gap shrinks to 85.5 after one frame. The motion slows near the target, and its
		// speed depends on the frame rate.
		if (cam_pos == 1) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos1.transform.rotation, 0.05f);
		}
		if (cam_pos == 2) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos2.transform.rotation, 0.05f);
		}
		if (cam_pos == 3) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos3.transform.rotation, 0.05f);
		}
		if (cam_pos == 4) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos4.transform.rotation, 0.05f);
		}
		if (cam_pos == 5) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos5.transform.rotation, 0.05f);
		}
		if (cam_pos == 6) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos6.transform.rotation, 0.05f);
		}
		
    // The camera object is looked up by name on every frame.
    Camera your_camera = GameObject.Find("UICamera").camera;


    RaycastHit hit;
    Ray ray = your_camera.ScreenPointToRay(Input.mousePosition);

    
		// Only the nearest collider hit counts, and each button is recognised by its object's
		// name, so renaming a button object silently removes its action.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)) 
		{
			if (hit.transform.name == "sound_btn") {
			   saves.sound_fun();  
			}
			
			if (hit.transform.name == "menu_btn") {
			   Application.LoadLevel("menu");  
			}
			
			if (hit.transform.name == "next_btn") {
			   navigate_cars(1);  
			}
			
			if (hit.transform.name == "prev_btn") {
			   navigate_cars(-1);  
			}
			
			if (hit.transform.name == "select_btn") {
			   select_fun();  
			}
		}
   	
	
		
		// The three sprites are reset first and then overridden for cam_pos 1 to 6. For any value
		// in that range, Lock ends as "NONE" and select_s as "selectlvlt_btn", while unlock_num
		// stays "NONE".
		UI_target = GameObject.Find("Lock");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("select_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		
		UI_target = GameObject.Find("unlock_num");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		if (cam_pos == 1) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
		    yourSprite = UI_target.GetComponent<UISprite>();
		    yourSprite.spriteName = "selectlvlt_btn";
			
		}
		
		if (cam_pos == 2) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
		    yourSprite = UI_target.GetComponent<UISprite>();
		    yourSprite.spriteName = "selectlvlt_btn";
			
		}
		
		if (cam_pos == 3) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
		    yourSprite = UI_target.GetComponent<UISprite>();
		    yourSprite.spriteName = "selectlvlt_btn";
			
		}
		
		if (cam_pos == 4) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
		    yourSprite = UI_target.GetComponent<UISprite>();
		    yourSprite.spriteName = "selectlvlt_btn";
			
		}
		
		if (cam_pos == 5) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
		    yourSprite = UI_target.GetComponent<UISprite>();
		    yourSprite.spriteName = "selectlvlt_btn";
			
		}
		
		if (cam_pos == 6) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
		    yourSprite = UI_target.GetComponent<UISprite>();
		    yourSprite.spriteName = "selectlvlt_btn";
			
		}
		
		
		
	   
	}
	
	/// <summary>
	/// Handles steps of one. For example, 6 plus 1 gives 7, which wraps to 1, and 1 minus 1 gives
	/// 0, which wraps to 6. A step of two could leave cam_pos outside 1 to 6.
	/// </summary>
	void navigate_cars(int num) 
	{
		cam_pos += num;
		if (cam_pos == 7) {
			cam_pos = 1;
		}
		if (cam_pos == 0) {
			cam_pos = 6;
		}
	}
	
	/// <summary>
	/// For a cam_pos outside 1 to 6, nothing is stored and no scene loads.
	/// </summary>
	void select_fun() {
		if (cam_pos == 1) 
			{
			saves.Selected_CarPaint = 1;
			Application.LoadLevel("level_selection");
			}
			
			if (cam_pos == 2) 
			{
			saves.Selected_CarPaint = 2;
			Application.LoadLevel("level_selection");
			}
			
			if (cam_pos == 3) 
			{
			saves.Selected_CarPaint = 3;
			Application.LoadLevel("level_selection");
			}
			
			if (cam_pos == 4) 
			{
			saves.Selected_CarPaint = 4;
			Application.LoadLevel("level_selection");
			}
			
			if (cam_pos == 5) 
			{
			saves.Selected_CarPaint = 5;
			Application.LoadLevel("level_selection");
			}
			
			if (cam_pos == 6) 
			{
			saves.Selected_CarPaint = 6;
			Application.LoadLevel("level_selection");
			}
	} 
	
} // END
