/*
 * The level list: Init lists the num passes from page * 100 + 1 through its PageItem, the first
 * enableNum of them open. The passes are listed once.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelPage : MonoBehaviour
{
    public PageItem pageItem;

    private bool m_bInit;

    public void Init(int page, int num, int enableNum)
    {
        if (m_bInit)
        {
            return;
        }
        m_bInit = true;
        List<int> datas = new List<int>();
        for (int i = 1; i <= num; i++)
        {
            datas.Add(page * 100 + i);
        }
        pageItem.Init(page, datas, enableNum);
    }
}
