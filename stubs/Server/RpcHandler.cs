// Stand-in for the game server: its RpcHandler, at /root/RpcHandler like the client's. Each
// [Rpc] method is a request that the client's Send* methods make; the answers are the client's
// Receive* RPCs, computed from the request and the player's stored state. This part: time sync,
// entering the world, the player's state, chat, profiles and experience.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using MemoryPack;

namespace Server;

public sealed partial class RpcHandler : Node
{
    private readonly World _world;

    public RpcHandler(World world) => _world = world;

    private Store Store => _world.Store;

    /// <summary>The player whose request is running; null for a peer that has not entered the world.</summary>
    private Session Caller => _world.FindSession(Multiplayer.GetRemoteSenderId());

    /// <summary>Sends a Receive* RPC to the player; what changes its inventories or spell levels counts again for its quests.</summary>
    public void Send(Session session, string method, params Variant[] args)
    {
        RpcId(session.PlayerId, method, args);
        if (method.Contains("Inventory") || method.StartsWith("ReceivePlayerSpellLevel")) CountQuestObjectives(session);
    }

    private void SendToMap(MapIdentifier map, string method, params Variant[] args)
    {
        foreach (var session in _world.SessionsOn(map)) Send(session, method, args);
    }

    private void SendToOthersOnMap(Session self, string method, params Variant[] args)
    {
        foreach (var session in _world.SessionsOn(self.Character.Map).Where(s => s != self && SameHouse(s, self))) Send(session, method, args);
    }

    private static byte[] Pack<T>(T value) => MemoryPackSerializer.Serialize(value);

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveLatencyCheckRequest(long clientTime) =>
        RpcId(Multiplayer.GetRemoteSenderId(), "ReceiveLatencyCheckResponse", clientTime);

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveServerTimeRequest() =>
        RpcId(Multiplayer.GetRemoteSenderId(), "ReceiveServerTimeResponse", _world.ServerTime);

    /// <summary>The signed-in account enters the world with one of its characters.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveCharacterSelectionRequest(string characterId)
    {
        var peer = Multiplayer.GetRemoteSenderId();
        var account = _world.AuthenticatedAccount(peer);
        var character = account?.Characters.FirstOrDefault(c => c.Id == characterId);
        if (character == null || _world.Sessions.ContainsKey(peer)) return;

        var session = new Session { PlayerId = peer, Account = account, Character = character };
        _world.Sessions[peer] = session;
        character.EnsureStartingState();
        Console.WriteLine($"game: {character.Name} entered the world");

        // The player's state comes before the response: what the interface sets up when the player
        // is initialized (the item bar's counts, the tracked quests) reads it.
        EnterMap(session, character.Map, character.Position - PlayerData.GetPlayerCollisionPosition(false));
        SendPlayerState(session);
        Send(session, "ReceiveCharacterSelectionResponse", session.PlayerId, character.Name, (int)character.Class);
    }

    /// <summary>
    /// Puts the player on a map, standing at the spawn position: the map data to the player, the
    /// newcomer to the others there.
    /// </summary>
    private void EnterMap(Session session, MapIdentifier map, Vector2 spawnPosition)
    {
        var character = session.Character;
        if (_world.SessionsOn(character.Map).Contains(session))
            SendToOthersOnMap(session, "ReceiveOtherPlayerDespawnNotice", session.PlayerId);

        character.Map = map;
        character.Position = spawnPosition + PlayerData.GetPlayerCollisionPosition(false);

        var others = _world.SessionsOn(map).Where(s => s != session && SameHouse(s, session)).Select(DisplayData).ToList();
        Send(session, "ReceiveNewMapData", Pack(others), (int)map, Vector2.Zero, spawnPosition, MapOwner(session).Character.Name, MapOwner(session) == session,
            Pack(new List<AreaEffectProperties>()), Pack(new HashSet<string>()), Pack(MerchantItems(map)), (int)DungeonOf(map));
        SendToOthersOnMap(session, "ReceiveNewPlayerData", Pack(DisplayData(session)));
    }

    /// <summary>Everything that fills the player and the user interface.</summary>
    private void SendPlayerState(Session session)
    {
        var character = session.Character;
        Send(session, "ReceivePlayerExperienceInitialized", character.Level, character.MaxExperience, character.Experience);
        SendStats(session);
        Send(session, "ReceivePlayerSpriteDataChanged", (int)character.SkinTone, (int)character.FaceStyle, (int)character.MouthStyle, (int)character.EyeColor, (int)character.HairStyle, (int)character.HairColor);
        Send(session, "ReceivePlayerEquipmentChanged", Pack(character.Equipment));
        Send(session, "ReceivePlayerCosmeticsChanged", Pack(character.Cosmetics));
        Send(session, "ReceivePlayerClassChanged", (int)character.Class);
        Send(session, "ReceivePlayerSpellLevelsChanged", Pack(character.SpellLevels));
        Send(session, "ReceivePlayerCurrencyChanged", character.Currency);
        Send(session, "ReceivePlayerPremiumCurrencyChanged", character.PremiumCurrency);
        Send(session, "ReceivePlayerConsumablesInventoryChanged", Pack(character.Consumables));
        Send(session, "ReceivePlayerEquipmentInventoryChanged", Pack(character.EquipmentInventory));
        Send(session, "ReceivePlayerCosmeticsInventoryChanged", Pack(character.CosmeticsInventory));
        Send(session, "ReceivePlayerMiscellaneousInventoryChanged", Pack(character.Miscellaneous));
        Send(session, "ReceivePlayerStorageChanged", Pack(character.Storage));
        Send(session, "ReceivePlayerQuestsChanged", Pack(character.ActiveQuests), Pack(character.CompletedQuests));
        Send(session, "ReceivePlayerCraftingRecipesChanged", Pack(character.CraftingRecipes));
        Send(session, "ReceivePlayerBestiaryInitialized", Pack(character.Bestiary));
        Send(session, "ReceiveEnemyStatLookup", Pack(EnemyStatLookup()));
        Send(session, "ReceiveEnemyLookupEntries", Pack(EnemyLookupEntries()));
        Send(session, "ReceiveEnemyKillTrackerEntries", Pack(character.KillTracker));
        Send(session, "ReceiveActiveEnemySpiritChange", (int)character.ActiveEnemySpirit.Enemy, SpiritSpeed(character.ActiveEnemySpirit.Enemy));
        Send(session, "ReceiveDroppedItems", Pack(DropsOn(character.Map)));
    }

    /// <summary>The stats, and the life and mana bounds that follow from them.</summary>
    private void SendStats(Session session)
    {
        var character = session.Character;
        character.Life = Math.Min(character.Life, character.MaxLife);
        character.Mana = Math.Min(character.Mana, character.MaxMana);
        Send(session, "ReceivePlayerStatsChanged", Pack(character.Stats));
        Send(session, "ReceivePlayerMaxLifeChanged", character.MaxLife);
        Send(session, "ReceivePlayerMaxManaChanged", character.MaxMana);
        Send(session, "ReceivePlayerLifeChanged", character.Life, 0);
        Send(session, "ReceivePlayerManaChanged", character.Mana, 0);
    }

    /// <summary>The player's position and look, sent on every other physics tick.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerState(Vector2 globalPosition, int faceAnimation, int bodyAnimation, int orientation, bool isCrouching, bool isActive)
    {
        var session = Caller;
        if (session == null) return;

        session.Character.Position = globalPosition;
        session.FaceAnimation = (PlayerFaceAnimation)faceAnimation;
        session.BodyAnimation = (PlayerBodyAnimation)bodyAnimation;
        session.Orientation = (PlayerOrientation)orientation;
        session.IsCrouching = isCrouching;
        session.IsActive = isActive;
    }

    /// <summary>
    /// Chat: the world channel reaches everyone, the map channel the players on the map, the party
    /// channel the party, and the admin channel (admins only) the admins.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveChatMessage(int channel, byte[] serializedMessage)
    {
        var session = Caller;
        var message = MemoryPackSerializer.Deserialize<string>(serializedMessage)?.Trim();
        if (session == null || string.IsNullOrEmpty(message)) return;

        var chatChannel = (ChatChannel)channel;
        IEnumerable<Session> recipients = chatChannel switch
        {
            ChatChannel.World => _world.Sessions.Values,
            ChatChannel.Map => _world.SessionsOn(session.Character.Map),
            ChatChannel.Party => PartyMembers(session),
            ChatChannel.Admin when session.Account.IsAdmin => _world.Sessions.Values.Where(s => s.Account.IsAdmin),
            _ => [],
        };
        if (chatChannel == ChatChannel.Admin && message.StartsWith(General.AdminChatPrefix)) message = message[General.AdminChatPrefix.Length..].Trim();

        foreach (var recipient in recipients.ToList())
            Send(recipient, "ReceiveChatMessageResponse", channel, session.Character.Name, message, session.PlayerId);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerProfileRequest(long otherPlayerId)
    {
        var session = Caller;
        var other = _world.FindSession(otherPlayerId);
        if (session == null || other == null) return;

        var character = other.Character;
        Send(session, "ReceiveOtherPlayerProfile", Pack(new ProfileDisplayData
        {
            CharacterName = character.Name,
            CharacterClass = character.Class,
            Level = character.Level,
            PlayerId = other.PlayerId,
            SkinTone = character.SkinTone,
            FaceStyle = character.FaceStyle,
            MouthStyle = character.MouthStyle,
            EyeColor = character.EyeColor,
            HairStyle = character.HairStyle,
            HairColor = character.HairColor,
            EquipmentIdentifiers = character.Equipment.ToDictionary(e => e.Key, e => e.Value.Identifier),
            CosmeticData = character.Cosmetics.ToDictionary(c => c.Key, c => (c.Value.Identifier, c.Value.CosmeticColor)),
            SpiritRank = character.Bestiary.Values.Sum(),
        }));
    }

    /// <summary>Adds experience, levelling up as ExperienceCalculator says; a level up raises life and mana.</summary>
    public void GrantExperience(Session session, int experience)
    {
        var character = session.Character;
        var levelBefore = character.Level;
        (character.Experience, character.Level) = ExperienceCalculator.ComputeIncrementedExperience(character.Level, character.Experience, experience);
        Send(session, "ReceivePlayerExperienceChanged", experience, character.Level, character.MaxExperience, character.Experience);

        if (character.Level == levelBefore) return;

        character.Life = character.MaxLife;
        character.Mana = character.MaxMana;
        SendStats(session);
    }

    /// <summary>A player left the world: the others on its map stop seeing it; it leaves its party.</summary>
    public void PlayerLeft(Session session)
    {
        SendToMap(session.Character.Map, "ReceiveOtherPlayerDespawnNotice", session.PlayerId);
        LeaveParty(session);
    }

    private PlayerDisplayData DisplayData(Session session)
    {
        var character = session.Character;
        return new PlayerDisplayData
        {
            CosmeticHeadwearData = character.CosmeticIn(CosmeticSlotType.Headwear),
            CosmeticAccessoryOneData = character.CosmeticIn(CosmeticSlotType.AccessoryOne),
            CosmeticAccessoryTwoData = character.CosmeticIn(CosmeticSlotType.AccessoryTwo),
            CosmeticTopData = character.CosmeticIn(CosmeticSlotType.Top),
            CosmeticBottomData = character.CosmeticIn(CosmeticSlotType.Bottom),
            CosmeticShoesData = character.CosmeticIn(CosmeticSlotType.Shoes),
            CosmeticWeaponData = character.CosmeticIn(CosmeticSlotType.Weapon),
            CosmeticGlovesData = character.CosmeticIn(CosmeticSlotType.Gloves),
            NameCosmeticColor = character.CosmeticIn(CosmeticSlotType.NameStyle).Color,
            ParticlesItemIdentifier = character.CosmeticIn(CosmeticSlotType.Particles).Identifier,
            EquipmentWeaponIdentifier = character.EquipmentIn(EquipmentSlotType.Weapon),
            EquipmentHeadwearIdentifier = character.EquipmentIn(EquipmentSlotType.Headwear),
            EquipmentTopIdentifier = character.EquipmentIn(EquipmentSlotType.Top),
            EquipmentBottomIdentifier = character.EquipmentIn(EquipmentSlotType.Bottom),
            EquipmentShoesIdentifier = character.EquipmentIn(EquipmentSlotType.Shoes),
            EquipmentGlovesIdentifier = character.EquipmentIn(EquipmentSlotType.Gloves),
            SkinTone = character.SkinTone,
            FaceStyle = character.FaceStyle,
            MouthStyle = character.MouthStyle,
            EyeColor = character.EyeColor,
            HairStyle = character.HairStyle,
            HairColor = character.HairColor,
            ActiveEnemySpirit = (character.ActiveEnemySpirit.Enemy, SpiritSpeed(character.ActiveEnemySpirit.Enemy)),
            PlayerId = session.PlayerId,
            CharacterClass = character.Class,
            CharacterName = character.Name,
            GlobalPositionX = character.Position.X,
            GlobalPositionY = character.Position.Y,
            InitialFaceAnimation = session.FaceAnimation,
            InitialBodyAnimation = session.BodyAnimation,
            InitialBodyAnimationIsPlaying = session.IsActive,
        };
    }
}
