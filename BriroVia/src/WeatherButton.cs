/*
 * A DHView that carries three public flags: day, snow and rain.
 */
using CocosSharp;
namespace BriroVia
{
    public class WeatherButton:DHView
    {
        public bool day;
        public bool snow;
        public bool rain;

        public WeatherButton() : base()
        {

        }
    }
}
