namespace GameEngine.CharaNS
{
	/// <summary>
	///   <para>玩家操作的坐骑的逻辑控制</para>
	/// </summary>
	public class PetLogicCtrl : CharaLogicCtrl
	{
	}
}
