/*
 * Shows this object's UISprite on Start only when AccessorAlbamSaveData.IsNew returns true.
 */
using UnityEngine;

public class AcAlbumIsNew : MonoBehaviour
{
	private UISprite mSprite;
	
	
	void Start ()
	{
		mSprite = this.GetComponent<UISprite>();
		
		if(AccessorAlbamSaveData.IsNew())
		{
			mSprite.enabled = true;
		}
		else
		{
			mSprite.enabled = false;
		}
	}
}
