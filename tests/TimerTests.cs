using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimerTests {

	[Fact]
	public void StaticHelpersFormatTimeAndRankCarsByTime () {
		Assert.Equal("01:15:50", Timer_Script.setTimeFormatforDisplay(75.5f));

		Timer_Script.player_Timer = 10;
		Timer_Script.enemy1_Timer = 0;
		Timer_Script.enemy2_Timer = 3;
		Carcontroller_script.enemy1_checkPoint = 1060;
		Timer_Script.assignTimersToEachCar();
		Assert.Equal(14, Timer_Script.enemy1_Timer);
		Assert.Equal(3, Timer_Script.enemy2_Timer);

		Timer_Script.setPositionsAccordingToTime();
		Assert.Equal(new object[] { 3f, 10f, 14f },
			new[] { Timer_Script.timePositionArray[0], Timer_Script.timePositionArray[1], Timer_Script.timePositionArray[2] });
	}
}
