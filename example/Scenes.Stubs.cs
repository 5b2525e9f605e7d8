namespace Example
{
    static partial class Scenes
    {
        public static void Level() { }
        public static void Race() { }
    }
}
