/*
 * Dialogue asset that pairs a CustomerVideoType with a list of candidate customer lines; a line is
 * picked from the list at random at runtime.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CustomerLine", menuName = "Dialogue/Customer Line")]
public class CustomerLine : ScriptableObject
{
    public CustomerVideoType CustomerLineType;

    [TextArea(2, 5)]
    public List<string> lines;
}
