/*
 * Asset that holds one editable list of PosterSO entries and can be created from the editor's
 * asset menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AllPosterSO", menuName = "Interior Store/AllPoster")]
public class AllPosterSO : ScriptableObject
{
    public List<PosterSO> allPoster = new List<PosterSO>();
}
