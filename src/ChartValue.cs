/*
 * Plain data for one chart point; ChartContral fills x and y from xValue and yValue.
 */
using UnityEngine;

public class ChartValue  {
	public float x;
	public float y;
	public string xValue;
	public string yValue;
	public Color color;
}
