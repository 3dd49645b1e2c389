using UnityEngine;

/// <summary>
/// One entry of the editor's list of placed characters: shows its id and kind, and selects or
/// deletes that character in the editor of the scene (the player's or the studio's).
/// </summary>
public class EditorCharacter : MonoBehaviour
{
	public int idfromlist;
	public bool iszombie;
	public int uniqueID;
	public tk2dTextMesh mytext;

	public void update_text()
	{
		mytext.text=LoadLanguage.gettext(iszombie?"ZOMBIE":"HUMAN")+" "+uniqueID;
		mytext.color=iszombie?Color.red:Color.green;
		mytext.Commit();
	}

	void select_this_character()
	{
		ModeEditorLocal local=FindObjectOfType<ModeEditorLocal>();
		if (local) local.select_character(uniqueID,iszombie);
		else FindObjectOfType<ModeEditor>().select_character(uniqueID,iszombie);
	}

	void delete_this_character()
	{
		ModeEditorLocal local=FindObjectOfType<ModeEditorLocal>();
		if (local) local.delete_character(uniqueID);
		else FindObjectOfType<ModeEditor>().delete_character(uniqueID);
	}
}
