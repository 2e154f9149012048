
/// <summary>
/// Handler signature receiving the email string of the registration.
/// </summary>
public delegate void RegistrationSucceededEventHandler(string email);
