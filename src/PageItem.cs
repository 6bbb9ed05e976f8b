/*
 * Builds one page of level buttons by cloning a template SelectItem once per entry in datas,
 * placing each clone beside the template and locking every entry past the first enableNum.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageItem : MonoBehaviour
{
	public SelectItem prefabItem;

	private int m_pageIndex;

	private List<SelectItem> listItem = new List<SelectItem>();

	public void Init(int pageIndex, List<int> datas, int enableNum)
	{
		this.m_pageIndex = pageIndex;
		for (int i = 0; i < datas.Count; i++)
		{
			// For example, five datas with enableNum 2 unlock items 0 and 1 and lock items 2 to 4;
			// an enableNum of 0 or less locks them all.
			if (i < enableNum)
			{
				this.listItem.Add(this.CreateItem(datas[i], false));
			}
			else
			{
				this.listItem.Add(this.CreateItem(datas[i], true));
			}
		}
	}

	private SelectItem CreateItem(int passNum, bool bLock)
	{
		SelectItem selectItem = Object.Instantiate<SelectItem>(this.prefabItem);
		selectItem.gameObject.SetActive(true);
		// Reusing the template's parent puts clones in the same container as the template.
		selectItem.transform.SetParent(this.prefabItem.transform.parent);
		selectItem.transform.localScale = Vector3.one;
		selectItem.transform.localPosition = Vector3.zero;
		selectItem.Init(passNum, bLock);
		return selectItem;
	}
}
