using System.Collections.Generic;
using UnityEngine;

// The runner's animator controller (the asset is missing): the states of AnimatorNameDefine plus
// those that AnimatorManager's triggers and bools lead to. The first state is the entry state.
// Lengths follow the runner's moves: a jump's airtime (2 x 7 / 20 s), a spring jump's (2 x 18 / 20 s,
// up in TanHuangTiao, down in jumpdown) and the fall from flight height after feijiangluo.
public static class AnimatorTable
{
	public static List<AnimatorStateDef> Build()
	{
		return new List<AnimatorStateDef>
		{
			S("BaseLayer.idle", "!IsStartRun", 0, null),
			S("BaseLayer.move", "IsStartRun", 0, null),
			S("BaseLayer.jump", "JumpTrigger", 0.7f, "BaseLayer.move"),
			S("BaseLayer.roll", "DownTrigger", 0.6f, "BaseLayer.move"),
			S("BaseLayer.TanHuangTiao", "SpringJumpTrigger", 1.0f, "BaseLayer.jumpdown"),
			S("BaseLayer.preFly", "PreFlyTrigger", 0.5f, "BaseLayer.fly"),
			S("BaseLayer.fly", null, 0, null),
			S("BaseLayer.feijiangluo", "FlyDownTrigger", 0.5f, "BaseLayer.jumpdown"),
			S("BaseLayer.jumpdown", null, 0.8f, "BaseLayer.move"),
			S("BaseLayer.dead", "IsDead", 0, null),
			// A revive (IsDead back to false) runs again.
			S("BaseLayer.move", "!IsDead", 0, null),
			S("BaseLayer.turnLeft", "TurnLeftTrigger", 0.3f, "BaseLayer.move"),
			S("BaseLayer.turnRight", "TurnRightTrigger", 0.3f, "BaseLayer.move"),
			S("BaseLayer.attack", "AttackTrigger", 0.5f, "BaseLayer.move"),
			S("BaseLayer.skill", "SkillTrigger", 0.5f, "BaseLayer.move"),
			S("BaseLayer.littleAction", "LittleActionTrigger", 0.5f, "BaseLayer.move"),
			S("BaseLayer.win", "IsWin", 0, null),
			S("BaseLayer.show", "ShowTrigger", 1.5f, "BaseLayer.idle"),
			S("BaseLayer.opening", "OpeningTrigger", 1.5f, "BaseLayer.idle"),
		};
	}

	static AnimatorStateDef S(string name, string enterOn, float length, string next)
	{
		return new AnimatorStateDef { Name = name, EnterOn = enterOn, Length = length, Next = next };
	}
}
