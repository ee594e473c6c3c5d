/*
 * Drives a strip of four quick-chat buttons that slide up into view. updateChatBtns fills the
 * labels from the first four strings, activates the object and tweens it to the parent origin's
 * height. A click sends the clicked label's text to the UIRoot as a ChatActionEvent. Start first
 * drops the strip 10 units below its placed position, and showChatBtns(false) sends it to world y
 * -10.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI{
public class AfterGameChatManager : MonoBehaviour {

	private UIRoot uiRoot;
	public Text chat_1, chat_2, chat_3, chat_4;

	void Awake()
	{
		uiRoot = GetComponentInParent<UIRoot>();
	}

	void Start () {
		transform.position = transform.position + new Vector3(0,-10, 0);
	}

	public void updateChatBtns(string[] chats)
	{
		// The array must hold at least four strings; any beyond the fourth are ignored.
		chat_1.text = chats [0];
		chat_2.text = chats [1];
		chat_3.text = chats [2];
		chat_4.text = chats [3];
		gameObject.SetActive (true);
		showChatBtns (true);
	}

	public void OnClickChatBtn(Text text)
	{
		uiRoot.invokeEventListener(new ChatActionEvent(text.text));
	}

	public void showChatBtns(bool show)
	{
		if(show)
		{
			iTween.MoveTo(gameObject, 
			              iTween.Hash(
				"y",
				transform.parent.TransformPoint(Vector3.zero).y,
				"time",0.5f,
				"easeType",iTween.EaseType.easeOutExpo)); 
		} else
		{
			iTween.MoveTo(gameObject, 
			              iTween.Hash(
				"y",
				-10,
				"time",1,
				"easeType",iTween.EaseType.easeOutExpo)); 
		}
	}
}

public struct AfterGameChatInfo : UIInfo{

	public string[] chats;

	public AfterGameChatInfo(string[] chats)
	{
		this.chats = chats;
	}

	public string Id{
		get {return "HEADS_UP_DISPLAY";}
	}
}
}
