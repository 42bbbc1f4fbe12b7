/*
 * Fetches an ad response over HTTP and splits it on "-vg-" into a click link and an image address.
 * It then downloads the image and shows it through a UITexture added to this object. A click
 * requests the stored link with an extra parameter and opens the returned text as a URL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : MonoBehaviour
{
	public Save_score saves;
	public int timer;
	public bool destroyads;
	private Texture2D bannerimg;
	private string bannerurl;
	private bool loadedinfo;
	private float ratioscale;
	private float newObjectWidth ;
	private float newObjectHeight;
    private string bannerid = "YOUR_BANNER_ID";
	public  int bwidth = 200; 
	public  int bheight = 166; 
	public float bxp = 0.75f;
	public float byp = 0.40f; 

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public static UIButton current;
	public Material tempmat;
	public bool startadonce;

	void Start()
	{
		StartAds();
	}
	public void StartAds()
	{
		Debug.Log(Application.loadedLevelName);
		bannerid = "YOUR_BANNER_ID";
		StartCoroutine(loadbanner());
	}

	void OnClick ()
	{
		print ("click");
		StartCoroutine(makeclick());
	}
	
	IEnumerator loadbanner()
	{

		print(" loadhttp://adserver.example/md.request.php?s="+bannerid+"&o=YOUR_PUBLISHER_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW ("http://adserver.example/md.request.php?s="+bannerid+"&o=YOUR_PUBLISHER_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		yield return www;
		string [] arr =    www.text.Split(new string[] { "-vg-" }, System.StringSplitOptions.None);
		// Index 1 holds the click link and index 2 the image address. A shorter response ends the
		// coroutine before anything is shown.
		if (arr.Length < 3) yield break;
		
		bannerurl = arr[1];
		www = new WWW (arr[2]);
		// LoadImageIntoTexture resizes this texture to the downloaded image, so 300x250 is only
		// the starting size.
		bannerimg = new Texture2D(300, 250, TextureFormat.RGB24, false);
		yield return www;
		www.LoadImageIntoTexture (bannerimg);
		print("start "+Screen.width);
		
		newObjectWidth = bwidth;
		newObjectHeight = bheight;
		loadedinfo = true;
		
		print("loadbanner" );		
		
		gameObject.AddComponent (typeof(UITexture));
		// The texture is assigned to the shared material asset, so anything else using tempmat
		// shows it too.
		tempmat.mainTexture = bannerimg;
		gameObject.GetComponent<UITexture> ().material = tempmat;
		gameObject.GetComponent<UITexture> ().shader = null;
		gameObject.GetComponent<UITexture> ().depth = 20;		
	}
	IEnumerator makeclick()
	{
		// Relies on bannerurl having been set by loadbanner.
		WWW www = new WWW (bannerurl+"&givelink=1");
		yield return www;
		Application.OpenURL(www.text);
	}
	
	void OnDestroy(){
		startadonce = false;
		print ("bye ads");
	}
	
}
