/*
 * Shows AdTool's reward text in a UI Text and destroys its object when closeMessage is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardMessage : MonoBehaviour
{
	public Text textRewardContent;

	private bool alreadyChangedText;

	public RewardMessage()
	{
	}

	public void closeMessage()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
	}

	/// <summary>
	/// Copies the text only once; later changes to the reward text are not picked up.
	/// </summary>
	private void Update()
	{
		if (this.textRewardContent.text != AdTool.Instance.RewardMessageText && !this.alreadyChangedText)
		{
			this.textRewardContent.text = AdTool.Instance.RewardMessageText;
			this.alreadyChangedText = true;
		}
	}
}
