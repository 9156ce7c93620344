/// <summary>
/// An entry of ProbabilityCalculator; Probability is its weight among the others, not a fraction.
/// </summary>
public interface IProbabilityItem
{
	float Probability { get; }
}
