/// <summary>
/// A control scheme: where the duck should fly (stage x) and when it attacks. SensorManager keeps
/// one active at a time.
/// </summary>
public interface ISensor
{
	string Name { get; }
	string Desc { get; }
	float GetPosition();
	bool PerformAttack();
	void Activate(bool active);
	void OnGameStarted();
	void OnGameStopped();
}
