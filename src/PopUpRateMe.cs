/*
 * Rate-me popup that adds nothing beyond the base Window's placement under the UI root.
 */
using UnityEngine;

public class PopUpRateMe : Window
{
}
