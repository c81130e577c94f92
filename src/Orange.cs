/*
 * Component holding two inspector lists of radio and poster assets.
 */
using System.Collections.Generic;
using UnityEngine;

public class Orange : MonoBehaviour
{
    public List<RadioSO> Radio = new List<RadioSO>();
    public List<PosterSO> poster = new List<PosterSO>();
}
