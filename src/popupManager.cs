/*
 * Holds a priority queue of ui_popup_request items, its only member.
 */
using UnityEngine;

public class PopUpManager
{
	PriorityQueue<ui_popup_request > popUpsPQ = new PriorityQueue<ui_popup_request >();
}
