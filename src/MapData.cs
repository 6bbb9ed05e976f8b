/*
 * One xxl map: its size, its cell string ('1' for a tile cell), the number of tile cells and their
 * positions.
 */
using System.Collections.Generic;
using UnityEngine;

public struct MapData
{
    public int timuHeight;
    public int timuWidth;
    public int validNum;
    public string datastr;
    public List<Vector3> dataPotList;
}
