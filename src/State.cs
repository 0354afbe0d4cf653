/// <summary>
/// Serializable int-backed enum of three states: idle 0, expanding 1, shrinking 2.
/// </summary>
[System.Serializable]
public enum State : int {
	idle,
	expanding,
	shrinking
}
