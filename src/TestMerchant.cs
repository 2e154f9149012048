/// <summary>
/// An NPC template that reports global NpcIdentifier.TestMerchant as its identifier.
/// </summary>
class TestMerchant : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => global::NpcIdentifier.TestMerchant;
}
