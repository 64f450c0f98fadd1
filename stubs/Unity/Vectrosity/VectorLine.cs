// Stand-in for the Vectrosity line library: a VectorLine keeps its points and draw range; its
// vectorObject is a plain GameObject, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public enum LineType { Continuous, Discrete }
public enum Joins { Fill, Weld, None }

public class VectorLine
{
    public GameObject vectorObject;
    public List<Vector2> points2;
    public int minDrawIndex, maxDrawIndex;
    public VectorLine(string name, List<Vector2> points, Color color, Material material, float width, LineType type, Joins joins)
    {
        vectorObject = new GameObject(name);
        points2 = points;
    }
    public VectorLine(string name, Vector2[] points, Color color, Material material, float width, LineType type, Joins joins)
        : this(name, new List<Vector2>(points), color, material, width, type, joins) { }
    public void ZeroPoints() { for (int i = 0; i < points2.Count; i++) points2[i] = Vector2.zero; }
    public void Draw() { }
}
