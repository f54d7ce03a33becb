/*
 * Maps each parent-child goal to its description, whose text heads that goal's result on the
 * finish panel.
 */
using System.Collections.Generic;

/// <summary>
/// The parent-child goals and their texts.
/// </summary>
public static class QinZiConfig
{
    /// <summary>
    /// Each of the six QinZiGameTarget values has an entry here, so a lookup by any goal finds a
    /// description.
    /// </summary>
    public static readonly IDictionary<QinZiGameTarget, QinZiGoalDesc> GoalDescMap = new Dictionary<QinZiGameTarget, QinZiGoalDesc>
    {
        { QinZiGameTarget.HIGHERSCORE, new QinZiGoalDesc("本局得分") },
        { QinZiGameTarget.MORECOINS, new QinZiGoalDesc("本局金币") },
        { QinZiGameTarget.MOREFRUIT, new QinZiGoalDesc("本局果子") },
        { QinZiGameTarget.MOREMONSTER, new QinZiGoalDesc("本局击杀") },
        { QinZiGameTarget.MORENUMBER, new QinZiGoalDesc("本局数字") },
        { QinZiGameTarget.ENDURANCE, new QinZiGoalDesc("本局坚持") },
    };
}
