/*
 * Loads idioms and idiom stories from bundled XML text resources, choosing the plain file when
 * Global.g_languageType is 0 and the _tr file otherwise. Read keeps only a window of top-level
 * children, while ReadGuShi keeps them all; both turn Table elements into objects and append them
 * to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Mono.Xml;
using UnityEngine;

public class QYXml : MonoBehaviour
{
    /// <summary>
    /// Results are appended to dataList, which is never cleared here, so repeated calls add up.
    /// </summary>
    public void Read(int startIndex, int num, ref List<ChengYu> dataList)
    {
        Debug.Log(startIndex);
        SecurityParser securityParser = new SecurityParser();
        string resourceName;
        if (Global.g_languageType == TimeForDB.LanguageType.CHN)
        {
            resourceName = "mydata";
        }
        else
        {
            resourceName = "mydata_tr";
        }
        // If the resource is missing, Load returns null and ToString throws.
        securityParser.LoadXml(Resources.Load(resourceName).ToString());
        SecurityElement xml = securityParser.ToXml();
        int childIndex = 0;
        foreach (SecurityElement securityElement in xml.Children)
        {
            // childIndex counts every top-level child, not only Table ones, so the window covers all
            // elements. For example, startIndex 10 and num 5 keep those of children 10 to 14 that
            // are Tables.
            if (childIndex >= startIndex && childIndex < startIndex + num && securityElement.Tag == "Table")
            {
                ChengYu chengYu = new ChengYu();
                chengYu.Name = securityElement.Attribute("Name");
                chengYu.Mean = securityElement.Attribute("Mean");
                dataList.Add(chengYu);
            }
            childIndex++;
        }
    }

    public void ReadGuShi(ref List<GuShi> dataList)
    {
        SecurityParser securityParser = new SecurityParser();
        string resourceName;
        if (Global.g_languageType == TimeForDB.LanguageType.CHN)
        {
            resourceName = "cygs";
        }
        else
        {
            resourceName = "cygs_tr";
        }
        securityParser.LoadXml(Resources.Load(resourceName).ToString());
        SecurityElement xml = securityParser.ToXml();
        foreach (SecurityElement securityElement in xml.Children)
        {
            // Children with any other tag are skipped without being counted or reported.
            if (securityElement.Tag == "Table")
            {
                GuShi guShi = new GuShi();
                guShi.Title = securityElement.Attribute("Title");
                guShi.myContent = securityElement.Attribute("Content");
                dataList.Add(guShi);
                Debug.Log(guShi.Title);
            }
        }
    }
}
