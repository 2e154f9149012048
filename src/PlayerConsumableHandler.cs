using System.Collections.Generic;

/// <summary>
/// Uses the player's consumables: an enhancement fragment opens the enhancement panel, an area
/// effect on cooldown is refused, and everything else is sent to the server to be consumed.
/// </summary>
public class PlayerConsumableHandler
{
	private readonly Player _player;
	private readonly Dictionary<AreaEffectIdentifier, ulong> _areaEffectCooldownExpirations = [];

	public PlayerConsumableHandler(Player player)
	{
		_player = player;
	}

	public void ProcessInventoryItemSelection(ConsumableItem consumableItem, int? inventorySlotIndex = null)
	{
		if (consumableItem.ConsumableType == ConsumableType.Enhancement)
		{
			Events.InvokePlayerEquipmentEnhancementInitiated(consumableItem.Identifier, inventorySlotIndex);
			return;
		}

		if (AreaEffectData.GetAreaEffectFromItemIdentifier(consumableItem.Identifier) is AreaEffectIdentifier areaEffectIdentifier &&
		    _areaEffectCooldownExpirations.TryGetValue(areaEffectIdentifier, out ulong expiration) &&
		    expiration > Time.GetTicksMsec())
		{
			Events.InvokePlayerAreaEffectFailed(AreaEffectFailureReason.ExistingAreaEffect);
			return;
		}

		Nodes.RpcHandler?.SendPlayerItemConsumed(consumableItem.Identifier, inventorySlotIndex);
	}

	/// <summary>
	/// The cooldown is the remaining time in seconds; it replaces any earlier one.
	/// </summary>
	public void SetAreaEffectCooldown(AreaEffectIdentifier areaEffectIdentifier, double cooldown)
	{
		_areaEffectCooldownExpirations[areaEffectIdentifier] = Time.GetTicksMsec() + (ulong)Math.Max(0, cooldown * 1000);
	}
}
