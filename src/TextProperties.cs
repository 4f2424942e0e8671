/*
 * Thin wrapper that sets the position, parent, alignment, anchor, size, text and colour of a
 * TextMesh.
 */
using UnityEngine;

public class TextProperties : MonoBehaviour {
	
	public TextMesh t;
		
	void Start () 
	{
		// Falls back to this object's own TextMesh when none is assigned.
		if(t == null) t = GetComponent<TextMesh>();
	}
	
	public void SetPosition(Vector3 v)
	{
		t.transform.position = v;
	}
	
	public void SetLocalPosition(Vector3 v)
	{
		t.transform.localPosition = v;
	}
	
	public void AssignParent(Transform p)
	{
		// Changes the parent of the text's own transform, which may differ from this object's
		// transform.
		t.transform.parent = p;
	}
	
	public void Alignment(TextAlignment a) 
	{
		t.alignment = a;
	}

	public void Anchor(TextAnchor a)
	{
		t.anchor = a;
	}
	
	public void Size(int size)
	{
		t.fontSize = size;
	}
	
	public void ChangeText(string str)
	{
		t.text = str;
	}
	
	public void AddText(string str)
	{
		t.text += str;
	}
	
	public void Color(Color c)
	{
		t.color = c;
	}
}
