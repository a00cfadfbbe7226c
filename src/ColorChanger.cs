/*
 * Applies one of six visual themes, numbered 0 to 5, by writing a car body colour and ground,
 * obstacle and tree textures into shared Material objects. Every renderer using those materials
 * changes together. Any other number leaves the materials untouched. GamePlay.Start calls this
 * with Random.Range(0, 6), which yields 0 to 5, so each theme is equally likely.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour 
{
	public Material Ground;
	public Material Obsticle;
	public Material Tree;
	
	public Material CarBody;
	public Texture BlueGround;
	public Texture YellowGround;
	public Texture WhiteGround;
	public Texture PurpleGround;
	
	
	public Texture StoneWhite;
	public Texture StoneYellow;
	public Texture StoneRed;
	public Texture StonePurple;
	
	public Texture Tree1;
	public Texture Tree2;
	public Texture Tree3;
	public Texture Tree4;
	public Texture Tree5;
	public Texture Tree6;
	

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void ChangeColor( int set)
	{
		if( set == 0 )
		{
			// Themes 0 and 3 share this body colour, and themes 1 and 4 share the yellow ground
			// texture.
			CarBody.color = new Color32 (255, 0, 0, 255);
			Ground.mainTexture = BlueGround;
			Obsticle.mainTexture = StoneWhite;

			Tree.mainTexture = Tree1;
			
		}
		else if(set == 1)
		{
			CarBody.color = new Color32 (172, 0, 172, 255);
			Ground.mainTexture = YellowGround;
			Obsticle.mainTexture = StoneWhite;

			Tree.mainTexture = Tree2;
			
		}
		else if(set == 2)
		{
			CarBody.color = new Color32 (255, 255, 255, 255);
			Ground.mainTexture = PurpleGround;
			Obsticle.mainTexture = StoneYellow;

			Tree.mainTexture = Tree3;
			
		}
		else if(set == 3)
		{
			CarBody.color = new Color32 (255, 0, 0, 255);
			Ground.mainTexture = WhiteGround;
			Obsticle.mainTexture = StoneRed;

			Tree.mainTexture = Tree4;

		}
		else if(set == 4)
		{
			CarBody.color = new Color32 (0, 177, 193, 255);
			Ground.mainTexture = YellowGround;
			Obsticle.mainTexture = StonePurple;

			Tree.mainTexture = Tree5;
		}
		else if(set == 5)
		{
			CarBody.color = new Color32 (255, 255, 0, 255);
			Ground.mainTexture = BlueGround;
			Obsticle.mainTexture = StoneWhite;

			Tree.mainTexture = Tree6;
		}
	}
}
