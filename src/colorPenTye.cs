public enum colorPenTye {
	Crayon,
	Pen
}
