namespace Survival.Incendent
{
	/// <summary>
	/// Adds running bonuses (essences) to rewards before they are granted.
	/// </summary>
	public class EssencesBonusManager
	{
		private static EssencesBonusManager _instance;

		public static EssencesBonusManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new EssencesBonusManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The rewards to grant, as a shop template holding items, money and pets.
		/// </summary>
		public ShopTemplate CheckForBonus(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money,
			ShopTemplateActionsPet[] pet, EssenceSourceEnum source)
		{
			ShopTemplate result = new ShopTemplate
			{
				items = items ?? new ShopTemplateActionsItems[0],
				money = money ?? new ShopTemplateActionsMoney[0],
				pet = pet ?? new ShopTemplateActionsPet[0]
			};
			return result;
		}
	}
}
