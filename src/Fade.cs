using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen image faded to black or to clear. The end of a black fade hands over to the menu
/// (FadeOutEndMenu on the object tagged "MenuMainLoop"), then the image clears to show it.
/// </summary>
[Serializable]
public class Fade : MonoBehaviour
{
	public Image FadeImage;
	public float FadeTime = 0.5f;
	public bool FadeBlack;
	public bool FadeClear;

	public virtual void FadeBlackBegin()
	{
		FadeBlack = true;
		FadeClear = false;
	}

	public virtual void FadeClearBegin()
	{
		FadeClear = true;
		FadeBlack = false;
	}

	public virtual void Update()
	{
		Color c = FadeImage.color;
		float step = Time.deltaTime / FadeTime;
		if (FadeBlack)
		{
			c.a = Mathf.Min(1, c.a + step);
			FadeImage.color = c;
			if (c.a >= 1)
			{
				FadeBlack = false;
				GameObject.FindWithTag("MenuMainLoop").SendMessage("FadeOutEndMenu");
				FadeClearBegin();
			}
		}
		if (FadeClear)
		{
			c.a = Mathf.Max(0, c.a - step);
			FadeImage.color = c;
			if (c.a <= 0) FadeClear = false;
		}
	}
}
