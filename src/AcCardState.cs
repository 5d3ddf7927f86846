/*
 * Holds seven fixed sprite names and a wrapping index. AddNum steps 0 through 6 and then back to
 * 0, and getSprite returns the name at the current index.
 */
using UnityEngine;

public class AcCardState : MonoBehaviour {

	private int spriteNum;
	[HideInInspector]
	public bool IsRare = true;
	
	private string[] spriteName = new string[7]
	{
		"pictorial_img_full_29_rare",
		"pictorial_img_full_29_black",
		"pictorial_img_full_29_white",
		"pictorial_img_full_29_cha",
		"pictorial_img_full_29_saba",
		"pictorial_img_full_29_kiji",
		"pictorial_img_full_29_mike"
	};
	
	public void AddNum()
	{
		if(spriteNum >= 6)
			spriteNum = 0;
		else
			spriteNum ++;
	}

	public string getSprite()
	{
		return spriteName[spriteNum];
	}
}
