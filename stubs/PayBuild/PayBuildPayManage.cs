// Stand-in for the PayBuild billing SDK wrapper: there is no store here, so every Pay answers
// "Failed" at once, unless a test has called SetTestAnswer. LastPayCode lets tests check which
// purchase was asked for.
using System;

namespace PayBuild
{
	public class PayBuildPayManage
	{
		string testAnswer;

		public static PayBuildPayManage Instance { get; } = new PayBuildPayManage();

		// The pay code of the last Pay call (-1 before any).
		public int LastPayCode { get; private set; } = -1;

		// For tests only: later Pay calls answer with answer; null goes back to "Failed".
		public void SetTestAnswer(string answer)
		{
			testAnswer = answer;
		}

		public void Pay(int payCode, Action<string> callBack)
		{
			LastPayCode = payCode;
			callBack(testAnswer ?? "Failed");
		}
	}
}
