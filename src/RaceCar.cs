using System;

/// <summary>
/// One car in GameManager's ranking. Sorting puts the car with the least progress first and the
/// leader last, so place = count - index.
/// </summary>
public class RaceCar : IComparable {

	public float progressDistance;
	public string name;
	
	public RaceCar(float progressDistance, string name){
	this.progressDistance = progressDistance;
	this.name = name;
	}
	
	public int CompareTo(object other){
	return progressDistance.CompareTo(((RaceCar)other).progressDistance);
	}
}
