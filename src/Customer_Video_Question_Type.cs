public enum CustomerVideoType
{
    Action,             /// 액션
    Animation,          /// 애니메이션
    Comedy,             /// 코미디
    Horror,             /// 호러
    Romance,            /// 로맨스
    SF,                 /// SF
    ENG,                /// 영어
    Foreign,            /// 외국어
    collectLine,
}

/// <summary>
/// Same order as CustomerVideoType, so matching members share one integer value; reorder both
/// together.
/// </summary>
public enum CustomerVideoTypeKR
{
    액션,             /// 액션
    애니메이션,        /// 애니메이션
    코미디,             /// 코미디
    호러,              /// 호러
    로맨스,            /// 로맨스
    SF,                 /// SF
    영어,                /// 영어
    외국어,            /// 외국어
    collectLine,
}

public enum PlayerReplyType
{
    SimpleAck,
    AskDetail,
    LastAsk,
    openAsk,
}
