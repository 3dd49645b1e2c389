/*
 * Base for sample scripts: Awake caches the required SampleUI, then Start fills its help text from
 * GetHelpText.
 */
using UnityEngine;

/// <summary>
/// Base script for all samples. Sets the sample's help text.
/// </summary>
[RequireComponent(typeof(SampleUI))]
public class SampleBase : MonoBehaviour
{
    private SampleUI ui;

    public SampleUI UI { get { return ui; } }

    protected virtual string GetHelpText() { return string.Empty; }

    protected virtual void Awake()
    {
        ui = GetComponent<SampleUI>();   
    }

    protected virtual void Start()
    {
        ui.helpText = GetHelpText();
    }

    /// <summary>
    /// Intersects the screen ray with the z = 0 plane: a ray starting at z = -10 with direction z =
    /// 0.5 reaches it at distance 20.
    /// </summary>
    public static Vector3 GetWorldPos(Vector2 screenPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        return ray.GetPoint(-ray.origin.z / ray.direction.z);
    }
}
