// Stand-in for the native backup server core (the data service).
public class DataService
{
}
