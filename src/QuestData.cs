/*
 * Maps each QuestIdentifier to its quest class and builds the full list of templates once.
 * GetQuestTemplate creates a new instance per call through a switch and returns null for any
 * identifier without a case. Quests runs that method over every enum value when QuestData is first
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public static class QuestData
{
    /// <summary>
    /// Returns a fresh object on each call, so callers never share instances. An identifier that
    /// falls to the default branch yields null instead of throwing.
    /// </summary>
    public static QuestTemplate? GetQuestTemplate( QuestIdentifier questIdentifier )
    {
        switch ( questIdentifier )
        {
            case QuestIdentifier.NewArrival: return new NewArrival();
            case QuestIdentifier.FirstSpell: return new FirstSpell();
            case QuestIdentifier.SlayOfTheLand: return new SlayOfTheLand();
            case QuestIdentifier.TongueTied: return new TongueTied();
            case QuestIdentifier.ShopFavors: return new ShopFavors();
            case QuestIdentifier.LegendOfTheWhiteFox: return new LegendOfTheWhiteFox();
            case QuestIdentifier.OhDeer: return new OhDeer();
            case QuestIdentifier.BoarsAhead: return new BoarsAhead();
            case QuestIdentifier.StinkyInformant: return new StinkyInformant();
            case QuestIdentifier.FoxHunt: return new FoxHunt();
            case QuestIdentifier.FeelingSappy: return new FeelingSappy();
            case QuestIdentifier.UpToBat: return new UpToBat();
            case QuestIdentifier.ForestSupplyCocktail: return new ForestSupplyCocktail();
            case QuestIdentifier.UrgentAntlers: return new UrgentAntlers();
            case QuestIdentifier.StorageTroubles: return new StorageTroubles();
            case QuestIdentifier.ProtectingTheSluggys: return new ProtectingTheSluggys();
            case QuestIdentifier.Leatherbound: return new Leatherbound();
            case QuestIdentifier.HelpingShelly: return new HelpingShelly();
            case QuestIdentifier.AskingFurSomeHelp: return new AskingFurSomeHelp();
            case QuestIdentifier.BetterDisplays: return new BetterDisplays();
            case QuestIdentifier.TailsDesired: return new TailsDesired();
            case QuestIdentifier.RingRingRing: return new RingRingRing();
            case QuestIdentifier.ReneeFirstRequest: return new ReneeFirstRequest();
            case QuestIdentifier.ReneeSecondRequest: return new ReneeSecondRequest();
            case QuestIdentifier.BarelyAlive: return new BarelyAlive();
            case QuestIdentifier.PoisonousIntruders: return new PoisonousIntruders();
            case QuestIdentifier.LightRequest: return new LightRequest();
            default: return null;
        }
    }

    /// <summary>
    /// Holds one entry per QuestIdentifier value, ordered as Enum.GetValues returns them. Any value
    /// that GetQuestTemplate has no case for adds a null entry, so readers must allow for nulls.
    /// The readonly keyword fixes the reference but not the list contents.
    /// </summary>
    public static readonly List<QuestTemplate> Quests = Enum.GetValues<QuestIdentifier>()
        .Select( GetQuestTemplate ).ToList();
}
