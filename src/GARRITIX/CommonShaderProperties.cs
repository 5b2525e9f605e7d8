/*
 * Lists six texture property names with fixed values 0 to 5, and Other as 6.
 */
namespace GARRITIX
{
    [System.Serializable]
    public enum CommonShaderProperties
    {
        _MainTex = 0,
        _BumpMap = 1,
        _Cube = 2,
        _DecalTex = 3,
        _Detail = 4,
        _ParallaxMap = 5,
        Other = 6
    }
}
