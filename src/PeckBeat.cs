/*
 * Plays a peck beat the same way as the nod beat, with one label tween and no body tween. The bar
 * fills over four beat lengths and the label counts down from 4 to 1, one beat apart.
 */
using UnityEngine;

public class PeckBeat : MonoBehaviour 
{
	//Beats
	public GameObject queueObject;
	public GameObject liveBeat;
	public UISprite progressBar;
	public UILabel countLabel;
	public TweenPosition labelPosition;

	private float timer, lifeTime;
	private int count = 4;
	
	// Use this for initialization
	public void Play (float time) 
	{
		queueObject.SetActive(false);
		liveBeat.SetActive(true);
		timer = Time.time;
		lifeTime = time*4;
		// The tween takes half a beat; UpdateTime changes only this.
		labelPosition.duration = time/2;
		if(countLabel != null)
		{
			Count();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(liveBeat.activeSelf)
		{
			// The bar moves only while liveBeat is active, which Play turns on.
			progressBar.fillAmount = (Time.time-timer)/lifeTime;
		}
	}
	public void UpdateTime(float newTime)
	{
		labelPosition.duration = newTime/2;
	}
	void Count()
	{
		countLabel.text = count.ToString();
		count--;
		if(count > 0)
		{
			Invoke("Count", lifeTime/4);
		}
	}
	
	void Switch()
	{
	}
}
