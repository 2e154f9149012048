/*
 * Declares the mountain cosmetics merchant NPC, overriding only its identifier and type.
 */
using Godot;
public class MountainCosmeticsMerchant : NpcTemplate
{
	public override NpcIdentifier NpcIdentifier => global::NpcIdentifier.MountainCosmeticsMerchant;
	public override NpcType NpcType => global::NpcType.CosmeticsMerchant;
}
