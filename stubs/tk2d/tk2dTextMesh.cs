// Stand-in for 2D Toolkit's text mesh: keeps the text and how it is shown (colour, scale, gradient,
// sorting order); Commit draws nothing. Bounds are estimated from a nominal font.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	// the nominal font: a line 20 units high, each glyph 10 units wide, before scale
	const float LineHeight = 20f, GlyphWidth = 10f;

	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] int _textureGradient;
	[SerializeField] int _sortingOrder;

	public string text { get { return _text; } set { _text = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public int textureGradient { get { return _textureGradient; } set { _textureGradient = value; } }
	public int SortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }

	public void Commit() { }

	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		string[] lines = (str ?? "").Split('\n');
		int widest = 0;
		foreach (string line in lines) widest = Mathf.Max(widest, VisibleLength(line));
		return new Bounds(Vector3.zero, new Vector3(widest * GlyphWidth * _scale.x, lines.Length * LineHeight * _scale.y, 0f));
	}

	// Inline style codes take no room: ^0-^9 (gradient), ^cRGBA, ^CRRGGBBAA, ^gRGBARGBA,
	// ^GRRGGBBAARRGGBBAA; ^^ is one caret.
	static int VisibleLength(string line)
	{
		int n = 0;
		for (int i = 0; i < line.Length; i++)
		{
			if (line[i] == '^' && i + 1 < line.Length)
			{
				char c = line[i + 1];
				int skip = c == '^' ? 1 : char.IsDigit(c) ? 1 : c == 'c' ? 5 : c == 'C' || c == 'g' ? 9 : c == 'G' ? 17 : 0;
				if (skip > 0)
				{
					if (c == '^') n++;
					i += skip;
					continue;
				}
			}
			n++;
		}
		return n;
	}
}
