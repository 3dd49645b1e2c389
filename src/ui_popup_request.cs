using System;
using UnityEngine;
using System.Collections;

public class ui_popup_request : IComparable<ui_popup_request> {

    #region MEMBERS
    /// <summary>
    /// The offer results popup prefab name.
    /// </summary>
    public string PopUpName = string.Empty;

    /// <summary>
    /// The offer results popup priority.
    /// </summary>
    public int Priority;

    public System.Action Callback;

    #endregion

    #region INITIALIZERS
    /// <summary>
    /// Initializes a new instance of the <see cref="ui_popup_request"/> class.
    /// </summary>
    /// <param name="priority">The offer results popup priority.</param>
    /// <param name="name">The offer results popup prefab name.</param>
    public ui_popup_request(int priority, string name, Action cb)
    {
        this.Priority = priority;
        this.PopUpName = name;
        this.Callback = cb;
    }
    #endregion

    #region IMPLEMENTED INTERFACES METHODS
    /// <summary>
    /// Descending Order Comparer
    /// </summary>
    public int CompareTo(ui_popup_request other)
    {
        return other.Priority.CompareTo(this.Priority);
    }
    #endregion

    #region INSTANTIATORS
    /// <summary>
    /// Loads Prefabs/PopUpName; the callback runs only after a successful instantiate.
    /// </summary>
    public GameObject InstantiatePopUp()
    {
        GameObject popupObj = UnityEngine.Object.Instantiate(Resources.Load(string.Format("Prefabs/{0}", this.PopUpName))) as GameObject;
        if (popupObj)
        {
            if (this.Callback != null)
                this.Callback();

            return popupObj;
        }


        // A missing prefab is logged and then thrown, so the caller never receives null.
        string msg = string.Format("PopUp {0} not found in Resources folder", this.PopUpName);
        Debug.LogError(msg);
        throw new Exception(msg);
    }
    #endregion
}
