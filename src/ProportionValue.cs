/*
 * Pairs values with weights through Create. ChooseByRandom walks the collection twice, first
 * summing the weights and then subtracting them from a random roll, so the collection must be
 * enumerable more than once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProportionValue<T> {
	public float Proportion;
	public T Value;
}

/// <summary>
/// Weighted random pick: each value is chosen with the probability of its proportion.
/// </summary>
public static class ProportionValue {
	public static ProportionValue<T> Create<T>(float proportion, T value) {
		return new ProportionValue<T> { Proportion = proportion, Value = value };
	}

	public static T ChooseByRandom<T>(IEnumerable<ProportionValue<T>> collection) {
		float total = 0f;
		foreach(ProportionValue<T> item in collection) {
			total += item.Proportion;
		}
		float roll = Random.Range(0f, total);
		T chosen = default(T);
		foreach(ProportionValue<T> item in collection) {
			chosen = item.Value;
			roll -= item.Proportion;
			// With weights 1 and 3, a roll of 2.5 drops to 1.5 after the first and below zero
			// after the second, so the second is chosen. If no step goes below zero the last value
			// stays, and an empty collection gives default(T).
			if(roll < 0f) {
				break;
			}
		}
		return chosen;
	}
}
