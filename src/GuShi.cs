/*
 * Plain holder that pairs a story title with its text content.
 */
using UnityEngine;

public class GuShi
{
	public string Title;
	public string myContent;
}
