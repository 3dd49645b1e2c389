// Stand-in for 2D Toolkit's sprites and sprite collections: a collection is a list of named sprite
// definitions, a sprite keeps its collection, sprite id, colour, scale and sorting order; nothing is
// drawn.
using System;
using UnityEngine;

[Serializable]
public class tk2dSpriteDefinition
{
	public string name = "";
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	// the index of the sprite of that name; 0 (the first sprite) when there is none
	public int GetSpriteIdByName(string name)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name) return i;
		return 0;
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor { LowerLeft, LowerCenter, LowerRight, MiddleLeft, MiddleCenter, MiddleRight, UpperLeft, UpperCenter, UpperRight }

	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] int _spriteId;
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] int _sortingOrder;

	// A sprite always has a collection: one that was given none gets an empty one on its object.
	public tk2dSpriteCollectionData Collection
	{
		get
		{
			if (collection == null) collection = GetComponent<tk2dSpriteCollectionData>();
			if (collection == null) collection = gameObject.AddComponent<tk2dSpriteCollectionData>();
			return collection;
		}
		set { collection = value; }
	}
	public int spriteId { get { return _spriteId; } set { _spriteId = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public int SortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }

	public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions;
	public Vector2 dimensions { get { return _dimensions; } set { _dimensions = value; } }
}

[Serializable]
public class tk2dSpriteCollectionSize { }

// Makes a sprite from a texture at run time; here it records the texture, size and anchor.
public class tk2dSpriteFromTexture : MonoBehaviour
{
	public Texture texture;
	public tk2dSpriteCollectionSize spriteCollectionSize = new tk2dSpriteCollectionSize();
	public tk2dBaseSprite.Anchor anchor = tk2dBaseSprite.Anchor.MiddleCenter;

	public void Create(tk2dSpriteCollectionSize spriteCollectionSize, Texture texture, tk2dBaseSprite.Anchor anchor)
	{
		this.spriteCollectionSize = spriteCollectionSize;
		this.texture = texture;
		this.anchor = anchor;
	}
}
