
/// <summary>
/// Quest states numbered 0 to 2: Available, Active, Completed.
/// </summary>
public enum QuestState
{
	Available,
	Active,
	Completed
}
