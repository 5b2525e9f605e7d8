namespace Example
{
    static partial class Scenes
    {
        public static void Race() { }
    }
}
