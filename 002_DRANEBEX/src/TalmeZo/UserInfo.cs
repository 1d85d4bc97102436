using System;

namespace TalmeZo
{
	/// <summary>
	/// 使用者資訊或對應。
	/// </summary>
	public class UserInfo
	{
		/// <summary>
		/// 分類、類別、群聚。
		/// </summary>
		public String Class;

		/// <summary>
		/// 使用者名稱、歸戶對象、代表名稱、歸戶後的總合名稱。
		/// </summary>
		public String Name;

		/// <summary>
		/// 備份資料夾。
		/// </summary>
		public String Folder;
	} // End Class UserInfo.
} // End Namespace TalmeZo.
