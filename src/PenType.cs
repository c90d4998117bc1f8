// The drawing page's pens, in this order: its indicator starts from the first.
public enum PenType {
	Single1,
	Single2,
	Double,
	Light,
	Color,
	Easer
}
