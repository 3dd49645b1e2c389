/*
 * Turns the level editor's current status into a localized hint and shows it on the instruction
 * text mesh. For steps about one character, the translated ZOMBIE or HUMAN word is joined to the
 * hint. Some statuses share a hint.
 */
using UnityEngine;

/// <summary>
/// The level editor's instruction panel: the hint for the editor's current step, naming a zombie
/// or a human where the step is about one.
/// </summary>
public class EditorPanelInfo : MonoBehaviour
{
	public tk2dTextMesh instructions_text;

	/// <summary>
	/// iszombie only affects the hints that include who. For the other statuses it is ignored.
	/// </summary>
	public void update_instructions(ModeEditorLocal.type_status status,bool iszombie)
	{
		string who=LoadLanguage.gettext(iszombie?"ZOMBIE":"HUMAN");
		// Any status without a case below keeps this empty text, so the panel is blanked rather
		// than left showing the previous hint.
		string text=string.Empty;
		switch (status)
		{
		case ModeEditorLocal.type_status.cero:
		case ModeEditorLocal.type_status.inicio: text=LoadLanguage.gettext("ADD A ZOMBIE OR A HUMAN, OR TAP ONE TO EDIT IT"); break;
		case ModeEditorLocal.type_status.nuevamision: text=LoadLanguage.gettext("NEW LEVEL: ADD AT LEAST ONE ZOMBIE AND ONE HUMAN"); break;
		case ModeEditorLocal.type_status.esperandonuevozombie: text=LoadLanguage.gettext("ADD A ZOMBIE OR A HUMAN"); break;
		case ModeEditorLocal.type_status.nuevozombie: text=LoadLanguage.gettext("TAP A BOX TO PLACE THE")+" "+who; break;
		case ModeEditorLocal.type_status.puntoinicial: text=LoadLanguage.gettext("TAP THE BOXES OF THE ROUTE OF THE")+" "+who; break;
		case ModeEditorLocal.type_status.otrospuntos: text=LoadLanguage.gettext("TAP MORE BOXES OR SAVE THE")+" "+who; break;
		case ModeEditorLocal.type_status.maximopuntos: text=LoadLanguage.gettext("LAST POINT OF THE ROUTE: SAVE THE")+" "+who; break;
		case ModeEditorLocal.type_status.panel_general_abierto:
		case ModeEditorLocal.type_status.panel_player_abierto: text=LoadLanguage.gettext("SET THE PLAYER AND THE GOALS"); break;
		case ModeEditorLocal.type_status.guardando_mision: text=LoadLanguage.gettext("SAVING")+"..."; break;
		case ModeEditorLocal.type_status.guardando_zombie:
		// Here the character word comes first: for a zombie, the ZOMBIE translation, a space, then
		// the SAVED translation.
		case ModeEditorLocal.type_status.zombie_actualizado: text=who+" "+LoadLanguage.gettext("SAVED"); break;
		case ModeEditorLocal.type_status.zombie_seleccionado: text=LoadLanguage.gettext("EDIT THE ROUTE OF THE")+" "+who; break;
		case ModeEditorLocal.type_status.zombie_eliminado: text=LoadLanguage.gettext("DELETED"); break;
		case ModeEditorLocal.type_status.changespeed: text=LoadLanguage.gettext("SPEED OF THE CHARACTER"); break;
		case ModeEditorLocal.type_status.changestatus: text=LoadLanguage.gettext("TYPE OF ZOMBIE"); break;
		}
		instructions_text.text=text;
		// Commit applies the new text to the tk2d mesh, as the list entries do after setting their
		// text.
		instructions_text.Commit();
	}
}
