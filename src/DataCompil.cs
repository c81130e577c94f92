using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so it can be edited inline inside other assets.
/// </summary>
[System.Serializable]
public class DialogueNode
{
    public CustomerLine customerLine;  // 손님 대사
    public PlayerReply simpleReply;    // 단순 선택 버튼 안의 대사
    public PlayerReply detailReply;    // 두 번째 줄: 조건문 등 상세 선택
}

[CreateAssetMenu(fileName = "PlayerReply", menuName = "Dialogue/Player Reply")]
public class PlayerReply : ScriptableObject
{
    public PlayerReplyType replyType;
    /// <summary>
    /// Must hold at least one entry, because one reply is picked at random each time.
    /// </summary>
    [TextArea(2, 5)]
    public List<string> replyLines;
}
