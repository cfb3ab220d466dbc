public enum GameMode
{
    CareerMode
}
