/*
 * Handler signature carrying tracker visibility, a Godot Vector2 position, a quest set and a
 * nullable flag.
 */
using System.Collections.Generic;
using Godot;


public delegate void QuestTrackerUpdatedEventHandler(bool questTrackerVisible,
	Vector2 questTrackerPosition, HashSet<QuestIdentifier> questIdentifiers, bool? partyQuestTracked);
