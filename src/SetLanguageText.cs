/*
 * Looks up localized text for textKey, puts it on the tk2d text mesh and, if the text is longer
 * than maxCharacters, squeezes the horizontal scale toward the width recorded in Awake.
 */
using UnityEngine;

public class SetLanguageText : MonoBehaviour {

	public string textKey;
	public bool repeatontime;
	public float maxCharacters =70;
	
	public tk2dTextMesh tk2dtext;

	Bounds mybound;

	void OnEnable()
	{
		updatetext();
		if(repeatontime)
			Invoke("updatetext",0.1f);

	}

	void Awake()
	{
		mybound = tk2dtext.renderer.bounds;
	}
	
	
	void Start () {

		updatetext();
	}
	
	public void updatetext () {

		string hostext =LoadLanguage.gettext(textKey);

		int stringlenth = hostext.Length;
		if(tk2dtext)
		{

			tk2dtext.text = hostext;
			tk2dtext.Commit();

			if(hostext.Length> maxCharacters)
			{

				// Example: recorded width 10 and scale.x 1 give wantedwidth 10; if the new text
				// renders 20 wide, newscale is 0.5.
				float wantedwidth = mybound.size.x*tk2dtext.scale.x;

				float newscale = wantedwidth/tk2dtext.renderer.bounds.size.x; 

				tk2dtext.scale = new Vector3(newscale,tk2dtext.scale.y,tk2dtext.scale.z);
				tk2dtext.Commit();
			}
		}
	}
}
