/// <summary>
/// Accumulates progress for eleven tasks. The nth completion needs 10 × n, such as 20 for the
/// second, and any excess is then discarded.
/// </summary>
public static class tasks {

	static double[] progress = new double[11];
	static int[] completed = new int[11];

	public static void task_increase_value(int task, double value) {
		progress[task] += value;
		if (progress[task] >= 10 * (completed[task] + 1)) {
			progress[task] = 0;
			completed[task]++;
			STATIC_ATTR.achvmnt_TasksComplete++;
			STATIC_ATTR.TasksAchieves.Play_TaskCompleteSound();
		}
	}
}
