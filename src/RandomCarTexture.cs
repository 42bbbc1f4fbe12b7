/*
 * At start, puts a random one of the five textures on the material; it reads the field by name
 * through reflection, and rolls 0 and 1 both give Tex1.
 */
using UnityEngine;

public class RandomCarTexture : MonoBehaviour {

	public Texture2D Tex1;
	public Texture2D Tex2;
	public Texture2D Tex3;
	public Texture2D Tex4;
	public Texture2D Tex5;
	
	void Start() {
		int r = Random.Range(0, 6);
		if(r == 0) {
			r = 1;
		}
		if(r == 6) {
			r = 5;
		}
		Debug.Log(r);
		renderer.material.mainTexture = (Texture2D)this.GetType().GetField("Tex" + r).GetValue(this);
	}
}
