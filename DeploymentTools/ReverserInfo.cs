/*
 * Holds a name and a sort direction; a default value has a null name and Direction.Ascend.
 */
namespace DeploymentTools
{
    /// <summary>
    /// 排序信息:按哪个属性、向哪个方向排序
    /// </summary>
    public struct ReverserInfo
    {
        /// <summary>
        /// 排序方向
        /// </summary>
        public enum Direction
        {
            Ascend = 0,
            Descend
        }

        public string name;
        public Direction direction;
    }
}
