/*
 * Holds one idiom with its reading, meaning and source, and builds the shuffled string for its
 * option tiles.
 */
using UnityEngine;

public class ChengYu {
	public string Name;
	public string Mean;
	public string Chuchu;
	public string PinYin;
	public bool bFinished;

	public ChengYu(){
		this.bFinished = false;
	}

	public string genOptStrs(int allStrNum){
		string result = string.Empty;
		string chars = this.Name;
		// For example, 24 tiles for a 4-character name need 20 fillers, taken one after another
		// from g_confuseStr at a random start from 0 to 1999. A negative count adds none.
		int needNum = allStrNum - this.Name.Length;
		int startIndex = UnityEngine.Random.Range(0,2000);
		for (int i = 0; i < needNum; i++) {
			chars += Global.g_confuseStr.Substring(startIndex + i, 1);
		}
		int count = chars.Length;
		int[] order = new int[count];
		for (int j = 0; j < count; j++) {
			order[j] = j;
		}
		Global.g_randomArr (ref order, count);
		
		for (int j = 0; j < count; j++) {
			 result += chars.Substring(order[j], 1);
		}
		return result;
	}
}
