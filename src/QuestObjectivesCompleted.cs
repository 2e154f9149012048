/*
 * Handler signature that receives a List of quest identifiers.
 */
using System.Collections.Generic;


public delegate void QuestObjectivesCompletedEventHandler(List<QuestIdentifier> completableQuests);
