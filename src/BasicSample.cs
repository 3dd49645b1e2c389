using UnityEngine;

/// <summary>
/// Basic sample class. Just outputs some help text, and some text specified in the inspector.
/// </summary>
public class BasicSample : SampleBase {
    public string helpText = "Help text here";
    public string statusText = string.Empty;

    protected override string GetHelpText() => helpText;

    /// <summary>
    /// Copies the inspector status text into UI once, after the base setup has run.
    /// </summary>
    protected override void Start() {
        base.Start();
        UI.StatusText = statusText;
    }
}
