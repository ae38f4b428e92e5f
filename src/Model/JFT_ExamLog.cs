namespace SystemHelpLibrary.Model
{
	/// <summary>
	/// JFT_ExamLog:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class JFT_ExamLog
	{
		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set;
			get;
		}
		/// <summary>
		/// ExamNumber
		/// </summary>
		public string ExamNumber
		{
			set;
			get;
		}
		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			set;
			get;
		}
		/// <summary>
		/// ResIds
		/// </summary>
		public string ResIds
		{
			set;
			get;
		}
		/// <summary>
		/// IsSubmit
		/// </summary>
		public bool IsSubmit
		{
			set;
			get;
		}
		/// <summary>
		/// Answers
		/// </summary>
		public string Answers
		{
			set;
			get;
		}
		/// <summary>
		/// Score
		/// </summary>
		public float Score
		{
			// Score and TotalGoal are float, so fractional marks are held only approximately.
			set;
			get;
		}
		/// <summary>
		/// TotalGoal
		/// </summary>
		public float TotalGoal
		{
			set;
			get;
		}
		/// <summary>
		/// ElapsedTime
		/// </summary>
		public string ElapsedTime
		{
			// This is kept as plain text, and no time format is parsed or enforced here.
			set;
			get;
		}
		/// <summary>
		/// AddTime
		/// </summary>
		public string AddTime
		{
			set;
			get;
		}
	}
}
