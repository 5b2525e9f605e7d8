using UnityEngine;

//skalowanie ekranu

public class GUIAspectRatioScale : MonoBehaviour {

	/// <summary>
	/// SIZE MODE
	/// </summary>
	public enum SizeBy{
		Width,
		Height
	};
	
	
	
	/// <summary>
	/// Inspector vairable to store sizeBy mode.
	/// </summary>
	public SizeBy sizeBy;
	
	
	
	/// <summary>
	/// Inspector vairable to store sizePercent. It is in percentage. So 50f means 50% (it would be half of screen.
	/// </summary>
	public float sizePercent;

	// scale when aspect ratio = 1
	private Vector2 scaleOnRatio1 = new Vector3(0.1f,0.1f,1);
	
	
	
	//Use this for initialization
	void Start () {
		
		//if GUITexture With Texture Is attached to this GameObject
		if(GUITextureExist()){
			
			//get texture
			Texture2D tex = (Texture2D)GetComponent<GUITexture>().texture;
			
			//sizePercent in fraction 0-1 ; 1 = 100%
			float newSize = sizePercent * 0.01f;
			
			if(sizeBy == SizeBy.Width){
				
				// if width is fixed
				scaleOnRatio1 = new Vector3(newSize, newSize * (float)tex.height /(float)tex.width, 1);
			}else if(sizeBy == SizeBy.Height){
				
				// if height is fixed
				scaleOnRatio1 = new Vector3(newSize* (float)tex.width /(float)tex.height, newSize, 1);
			}
		}
		
		//set object scale when aspect ratio changes
		SetScale();
	}
	
	
	
	//set object scale when aspect ratio changes
	void SetScale(){
		if(sizeBy == SizeBy.Width){
			
			//width is fixed
			//calculate aspect ratio
			float ratio = (float)(Screen.width)/(float)Screen.height;
			//as width is fixed
			transform.localScale = new Vector3(scaleOnRatio1.x, ratio*scaleOnRatio1.y, 1);
		}else if(sizeBy == SizeBy.Height){

			//height is fixed
			//calculate aspect ration
			float ratio = (float)(Screen.height)/(float)Screen.width;
			//as height is fixed
			transform.localScale = new Vector3(ratio*scaleOnRatio1.x, scaleOnRatio1.y, 1);
		}
	}
	

	
	//calculate automatically if GUITexture with Texture is attached to this gameObject
	bool GUITextureExist(){
		
		bool ret = false;
		
		if(GetComponent<GUITexture>() && GetComponent<GUITexture>().texture!=null){
			
			if(!GetComponent<GUITexture>().texture.name.Equals(string.Empty)){
				ret = true;
			}
		}
		
		return ret;
	}
}
