namespace Survival.Interface.Game.Sales
{
	public static class CastHelper
	{
		/// <summary>
		/// True when obj is a T, given in result; otherwise result is null.
		/// </summary>
		public static bool Cast<T>(object obj, out T result) where T : class
		{
			result = obj as T;
			return result != null;
		}
	}
}
