/*
 * Data assets for a branching dialogue graph. A node holds a genre key, the customer's line and
 * several reply options. Each option holds a player reply and an ordered list of conditional
 * branches that point to the next node.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DialogueNode", menuName = "Dialogue/Node")]
public class DialogueNodeSO : ScriptableObject
{
    [Header("대화에 필요한 장르")]public CustomerVideoType replyType;
    [Header("손님 대사")]public CustomerLine customerLine;
    [Header("선택지 및 다음 노드 연결")] public PlayerReplyOption[] replyOptions;
}

[System.Serializable]
public class PlayerReplyOption
{
    public PlayerReply playerReply;
    /// <summary>
    /// Branches are checked in list order, and the first one whose conditions pass decides the next
    /// node; a null nextNode ends the dialogue.
    /// </summary>
    public List<PlayerReplyBranch> conditionalBranches;
}

[System.Serializable]
public class PlayerReplyBranch
{
    /// <summary>
    /// When a No-Conditions flag is true, the matching requires flag is ignored for that branch.
    /// </summary>
    [Header("나이 제한 필요 여부")]public bool NoConditionsRating;
    public bool requiresRating;
    [Header("언어 필요 여부")]public bool NoConditionsLanguage;
    public bool requiresLanguage;

    [Header("다음 노드")]
    public DialogueNodeSO nextNode;
}
