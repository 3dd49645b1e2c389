/*
 * A tk2d toast showing AdTool's reward text. It is removed by closeMessage or 0.2 seconds after a
 * left mouse button press.
 */
using System;
using UnityEngine;

public class RewardToastTk2d : MonoBehaviour
{
	public tk2dTextMesh textRewardContent;

	private bool alreadyChangedText;

	public RewardToastTk2d()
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

	private void Update()
	{
		// Copies the text only once; later changes are ignored.
		if (this.textRewardContent.text != AdTool.Instance.RewardMessageText && !this.alreadyChangedText)
		{
			this.textRewardContent.text = AdTool.Instance.RewardMessageText;
			this.alreadyChangedText = true;
		}
		// Any press closes it, wherever it lands.
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			UnityEngine.Object.Destroy(gameObject, 0.2f);
		}
	}
}
