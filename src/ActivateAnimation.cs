/*
 * On start, plays up to four inspector-assigned Animation components forward through
 * ActiveAnimation.Play, and nothing runs after that.
 */
using UnityEngine;

public class ActivateAnimation : MonoBehaviour {
	public Animation animation1;
	public Animation animation2;
	public Animation animation3;
	public Animation animation4;
	void Start () {
				// Each slot is checked separately, so any subset can be left empty and the rest
				// still play.
				if (animation1 != null)
				{
						ActiveAnimation.Play (animation1, AnimationOrTween.Direction.Forward);
				}
    
    if (animation2 != null)
				{
						ActiveAnimation.Play (animation2, AnimationOrTween.Direction.Forward);
				}
				if(animation3 != null)
				{
						ActiveAnimation.Play (animation3, AnimationOrTween.Direction.Forward);
				}
    if(animation4 != null)
						{
						ActiveAnimation.Play (animation4, AnimationOrTween.Direction.Forward);
						}
				
		}
	
	// Update is called once per frame
	void Update () {
	}
}
