/*
 * Cycles a UI Outline's effect color from black through red, yellow and white, one step per
 * repeating call.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutlineChanger : MonoBehaviour
{
    public Text t;

    public Outline outLine_0;

    private float colorNumKey;
    // Use this for initialization
    private void Start()
    {
        // The repeat interval is the frame time sampled once here, so the rate stays fixed
        // afterwards even if the frame rate changes.
        InvokeRepeating("changeOutlineColor", 0f, Time.deltaTime);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void changeOutlineColor()
    {
        colorNumKey += 1f;
        var color = new Color(colorNumKey/255f, 0f, 0f);
        // Trace: steps 1–255 raise red, 256–511 raise green at full red, and 512–767 raise blue.
        // At 768 the key resets to 0 and the outline shows black.
        if (colorNumKey >= 0f && colorNumKey < 256f)
        {
            color = new Color(colorNumKey/255f, 0f, 0f);
        }
        else if (colorNumKey >= 256f && colorNumKey < 512f)
        {
            color = new Color(1f, (colorNumKey - 256f)/255f, 0f);
        }
        else if (colorNumKey >= 512f && colorNumKey < 768f)
        {
            color = new Color(1f, 1f, (colorNumKey - 512f)/255f);
        }
        else
        {
            colorNumKey = 0f;
            color = new Color(colorNumKey/255f, 0f, 0f);
        }

        outLine_0.effectColor = color;
    }
}
