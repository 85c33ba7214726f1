/*
 * Home page model with the list of signals; unlike most models here it does not inherit BaseModel.
 */
using Entities;
using System.Collections.Generic;

namespace BeldeRex.Models
{
    public class HomeModel
    {
        public List<Signal> ListSignals { get; set; }
    }
}
