using UnityEngine;

/// <summary>
/// One button of the studio editor's file browser: shows a mission file's name and selects it.
/// </summary>
public class EditorFilename : MonoBehaviour
{
	public string filename;
	public tk2dTextMesh mytext;

	public void updatetext()
	{
		mytext.text=filename;
		mytext.Commit();
	}

	void select_this_file()
	{
		FindObjectOfType<ModeEditor>().select_mission_file(filename,gameObject);
	}
}
