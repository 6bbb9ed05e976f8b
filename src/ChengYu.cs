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
		string str = string.Empty;
		string str1 = string.Empty;
		str1 = this.Name;
		// For example, 24 tiles for a 4-character name need 20 fillers, taken one after another
		// from g_confuseStr at a random start from 0 to 1999. A negative count adds none.
		int needNum = allStrNum - this.Name.Length;
		int startIndex = UnityEngine.Random.Range(0,2000);
		for (int i = 0; i < needNum; i++) {
			str1 += Global.g_confuseStr.Substring(startIndex + i, 1);
		}
		int num2 = str1.Length;
		int[] numArray = new int[num2];
		for (int j = 0; j < num2; j++) {
			numArray[j] = j;
		}
		Global.g_randomArr (ref numArray, num2);
		
		for (int j = 0; j < num2; j++) {
			 str += str1.Substring(numArray[j], 1);
		}
		return str;
	}
}
