/*
 * Asset that holds one editable list of RadioSO entries and can be created from the editor's asset
 * menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AllRadioSO", menuName = "Interior Store/AllRadio")]
public class AllRadioSO : ScriptableObject
{
    public List<RadioSO> allRadio = new List<RadioSO>();
}
