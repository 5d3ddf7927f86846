/*
 * Makes listed sprites flicker. On frames where a random draw lies between 0.2 and 0.8 (about
 * 60%), every non-null entry's UISprite gets a random alpha from 0.1 to 1, and an Invoke resets
 * them all to 0.7 after 0.1–0.5 s.
 */
using UnityEngine;

public class RandomSetAlpha : MonoBehaviour
{
	public GameObject[] GameObjectList = new GameObject[1];
	
	private float randflag;
	private float AlphaNum;
	private float backTime;
	
	private int GOListNum;
	private bool bflag = true;

	void Start ()
	{
		// The length is cached once.
		GOListNum = GameObjectList.Length;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		SetRandomAlpha();
	
	}
	
	void SetRandomAlpha()
	{
		randflag = RandomFlag();
		AlphaNum = Random.Range (0.1f,1.0f);
		backTime = Random.Range(0.1f,0.5f);
		
		if(randflag > 0.2f && randflag < 0.8f && bflag)
		{
			for(int i=0; i>=0 && i<GOListNum; i++)
			{
			
				if(GameObjectList[i]!=null)
				{
					UISprite sprite = GameObjectList[i].GetComponent<UISprite>();
					sprite.alpha=AlphaNum;
				}
			}
			Invoke("SetAlphaOrigin",backTime);
		}	
	}
	
	 float RandomFlag()
	{
		return Random.value;
	}
	
	void SetAlphaOrigin()
	{
		for(int i=0; i>=0 && i<GOListNum; i++)
		{
		
			if(GameObjectList[i]!=null)
			{
				UISprite sprite = GameObjectList[i].GetComponent<UISprite>();
				sprite.alpha=0.7f;
			}
		}
	
	}
}
