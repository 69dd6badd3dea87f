/*
 * Holds every car and the selected car and colour. The newest instance is published in Instance,
 * and the next and previous lookups step through the list, wrapping at both ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarManager
{
	public static CarManager Instance;

	public List<Car> cars = new List<Car>();

	public Car currentCar;

	public Color currentColor;

	public CarManager(int count)
	{
		Instance = this;
		for (int i = 0; i < count; i++)
		{
			cars.Add(new Car(i));
		}
		// The first car is the player's from the first run.
		if (cars[0].Locked)
		{
			cars[0].Locked = false;
		}
		currentCar = cars[0];
		currentColor = currentCar.color;
	}

	public Car GetNextCar()
	{
		currentCar = cars[(cars.IndexOf(currentCar) + 1) % cars.Count];
		return currentCar;
	}

	public Car GetPreCar()
	{
		// Count is added before the modulo so the index stays non-negative: with 11 cars, from car
		// 0 this gives (0+10)%11 = 10.
		currentCar = cars[(cars.IndexOf(currentCar) + cars.Count - 1) % cars.Count];
		return currentCar;
	}
}
