/// <summary>
/// Called with the book panel tab that has just become active.
/// </summary>
public delegate void ActiveTabSetEventHandler(BookPanel.Tab activeTab);
