/*
 * Abstract base for NPC definitions: subclasses must supply an identifier and may override the
 * quest sets and the type, which defaults to Guide.
 */
using System.Collections.Generic;

public abstract class NpcTemplate
{
	public abstract NpcIdentifier NpcIdentifier { get; }
	public virtual HashSet<QuestIdentifier> InitiableQuests { get; } = new HashSet<QuestIdentifier>();
	public virtual HashSet<QuestIdentifier> CompletableQuests { get; } = new HashSet<QuestIdentifier>();
	public virtual NpcType NpcType => NpcType.Guide;
}
