// Stand-in for 2D Toolkit's UI: buttons (tk2dUIItem), toggle buttons and groups, progress bar,
// scrollable area, text input and the UI manager. No touch input reaches them here: the host or a
// test presses a button with tk2dUIItem.SimulateClick().
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnUpMethodName = "";
	public string SendMessageOnClickMethodName = "";
	public string SendMessageOnReleaseMethodName = "";
	// The game's own addition: such a button does nothing while DeadHunter.is_ui_window_opened.
	public bool dont_work_if_ui_window_opened;

	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;
	public event Action OnRelease;
	public event Action<tk2dUIItem> OnClickUIItem;

	// A press and release on the button: OnDown, OnUp, OnClick (and OnClickUIItem), OnRelease, each
	// with its message to sendMessageTarget. An inactive, disabled or blocked button, or one whose
	// collider is disabled (a touch can't hit it), takes no press.
	public void SimulateClick()
	{
		if (!isActiveAndEnabled) return;
		Collider hit = GetComponent<Collider>();
		if (hit != null && !hit.enabled) return;
		if (dont_work_if_ui_window_opened && DeadHunter.is_ui_window_opened) return;
		if (OnDown != null) OnDown();
		Send(SendMessageOnDownMethodName);
		if (OnUp != null) OnUp();
		Send(SendMessageOnUpMethodName);
		if (OnClick != null) OnClick();
		if (OnClickUIItem != null) OnClickUIItem(this);
		Send(SendMessageOnClickMethodName);
		if (OnRelease != null) OnRelease();
		Send(SendMessageOnReleaseMethodName);
	}

	void Send(string methodName)
	{
		if (sendMessageTarget != null && !string.IsNullOrEmpty(methodName))
			sendMessageTarget.SendMessage(methodName, this, SendMessageOptions.RequireReceiver);
	}
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}

// Flips IsOn on each click of its item; in a group a click does not turn an "on" button off.
public class tk2dUIToggleButton : tk2dUIBaseItemControl
{
	[SerializeField] bool isOn;
	public bool isInToggleGroup;
	public event Action<tk2dUIToggleButton> OnToggle;

	public bool IsOn
	{
		get { return isOn; }
		set
		{
			if (isOn == value) return;
			isOn = value;
			if (OnToggle != null) OnToggle(this);
		}
	}

	void OnEnable()
	{
		if (uiItem == null) uiItem = GetComponent<tk2dUIItem>();
		if (uiItem != null) uiItem.OnClick += ButtonClick;
	}

	void OnDisable()
	{
		if (uiItem != null) uiItem.OnClick -= ButtonClick;
	}

	void ButtonClick()
	{
		if (!isInToggleGroup || !isOn) IsOn = !isOn;
	}
}

// Keeps one of its toggle buttons on: the one of SelectedIndex.
public class tk2dUIToggleButtonGroup : MonoBehaviour
{
	public tk2dUIToggleButton[] toggleBtns = new tk2dUIToggleButton[0];
	[SerializeField] int selectedIndex;

	public int SelectedIndex
	{
		get { return selectedIndex; }
		set
		{
			selectedIndex = value;
			for (int i = 0; i < toggleBtns.Length; i++)
				if (toggleBtns[i] != null) toggleBtns[i].IsOn = i == selectedIndex;
		}
	}

	void Awake()
	{
		foreach (tk2dUIToggleButton btn in toggleBtns)
			if (btn != null)
			{
				btn.isInToggleGroup = true;
				btn.OnToggle += ButtonToggle;
			}
		SelectedIndex = selectedIndex;
	}

	void ButtonToggle(tk2dUIToggleButton btn)
	{
		if (btn.IsOn) SelectedIndex = Array.IndexOf(toggleBtns, btn);
	}
}

public class tk2dUIProgressBar : MonoBehaviour
{
	[SerializeField] float percent;
	public float Value { get { return percent; } set { percent = Mathf.Clamp01(value); } }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	[SerializeField] float contentLength;
	[SerializeField] float percent;
	public float ContentLength { get { return contentLength; } set { contentLength = value; } }
	public float Value { get { return percent; } set { percent = Mathf.Clamp01(value); } }
	public void SetScrollPercentWithoutEvent(float percent) { Value = percent; }
}

// What is typed goes to Text, which shows it in inputLabel; a change sends
// SendMessageOnTextChangeMethodName to sendMessageTarget.
public class tk2dUITextInput : MonoBehaviour
{
	public tk2dTextMesh inputLabel;
	public tk2dTextMesh emptyDisplayLabel;
	public string emptyDisplayText = "";
	public GameObject sendMessageTarget;
	public string SendMessageOnTextChangeMethodName = "";
	[SerializeField] string text = "";

	public string Text
	{
		get { return text; }
		set
		{
			if (text == value) return;
			text = value;
			if (inputLabel != null)
			{
				inputLabel.text = value;
				inputLabel.Commit();
			}
			if (sendMessageTarget != null && SendMessageOnTextChangeMethodName != "")
				sendMessageTarget.SendMessage(SendMessageOnTextChangeMethodName, this, SendMessageOptions.RequireReceiver);
		}
	}
	public bool IsFocus { get; private set; }
	public void SetFocus() { IsFocus = true; }
}

public class tk2dUIManager : MonoBehaviour
{
	public bool UseMultiTouch;
}
