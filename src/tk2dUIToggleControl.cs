using UnityEngine;

/// <summary>
/// Wrapps a tk2dUIToggleButton, but allows to set the text of the control as well.
/// </summary>
[AddComponentMenu("2D Toolkit/UI/tk2dUIToggleControl")]
public class tk2dUIToggleControl : tk2dUIToggleButton
{
    /// <summary>
    /// Label text mesh for this control; the toggle behaviour itself comes from tk2dUIToggleButton.
    /// </summary>
    public tk2dTextMesh descriptionTextMesh;
}
