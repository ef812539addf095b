/*
 * Runs one nod beat on screen. Play swaps the queued look for the live one and fills the progress
 * bar over four beat lengths. It also counts the label down from 4 to 1. The body and label tweens
 * run at half a beat length, and UpdateTime retunes them.
 */
using UnityEngine;

public class NodBeat : MonoBehaviour 
{
	//Beats
	public GameObject queueObject;
	public GameObject liveBeat;
	public GameObject liveLabel;
	public UISprite progressBar;
	public UILabel countLabel;
	public TweenPosition labelPosition;
	public TweenPosition bodyPosition;

	private float timer, lifeTime;
	private int count = 4;

	// Use this for initialization
	public void Play (float time) 
	{
		queueObject.SetActive(false);
		liveBeat.SetActive(true);
		liveLabel.SetActive(true);
		timer = Time.time;
		// With a beat of 0.5 s, lifeTime is 2 s, so the bar fills in 2 s.
		lifeTime = time*4;
		bodyPosition.duration = time/2;
		labelPosition.duration = time/2;
		if(countLabel != null)
		{
			Count();
		}
	}

	public void UpdateTime(float newTime)
	{
		bodyPosition.duration = newTime/2;
		labelPosition.duration = newTime/2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(liveBeat.activeSelf)
		{
			progressBar.fillAmount = (Time.time-timer)/lifeTime;
		}
	}

	void Count()
	{
		countLabel.text = count.ToString();
		count--;
		if(count > 0)
		{
			// Each tick is lifeTime/4, one beat length; after the label shows 1, count reaches 0
			// and no more ticks are scheduled.
			Invoke("Count", lifeTime/4);
		}
	}

	void Switch()
	{
	}

	void OnDestroy()
	{
		if(this.gameObject != null)
		{
			CancelInvoke("Count");
		}
	}
}
