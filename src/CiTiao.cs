/*
 * Holds one idiom entry as four string fields, each starting empty rather than null.
 */
using UnityEngine;

public class CiTiao
{
    public string chengyu = string.Empty;
    public string mean = string.Empty;
    public string pinyin = string.Empty;
    public string chuchu = string.Empty;
    public CiTiao()
    {
    }
}
