/*
 * Asset holding the day number, the money and reputation totals, and per-customer lists in which
 * entry i of dvdName, money and score describes the same sale.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "PosDataSO", menuName = "Pos/PosData")]
public class PosDataSO : ScriptableObject
{
   public int today;

    public int count;

    public int hasMoney;
    public int hasScore;

    // pos 출력물에 들어갈 DATA
    public List<string> dvdName = new List<string>();

    public List<int> money = new List<int>();
    public List<int> score = new List<int>();

    public List<bool> disScore = new List<bool>();


}
