public class MyEvent {

    public string type;
    public object parameter;

    // constructor for events with parameters
    public MyEvent(string type, object parameter)
    {
        this.type = type;
        this.parameter = parameter;
    }

    // constructor for events without parameters
    public MyEvent(string type)
    {
        this.type = type;
    }
}
