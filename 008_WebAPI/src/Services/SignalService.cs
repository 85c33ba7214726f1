/*
 * Puts boolean guards around the signal repository: Add rejects null, and Update, Delete and
 * Toggle resolve the id to a stored signal first, returning false when there is none. Toggle
 * inverts Enabled on that stored signal and saves it by handing it to Update as both the existing
 * and the new value, while reads go straight to the repository.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class SignalService : ISignalService
    {
        private readonly ISignalRepository signalRepository;

        public SignalService( ISignalRepository signalRepository)
        {
            this.signalRepository = signalRepository;
        }

        public Signal Get(int id)
        {
            return signalRepository.Get(id);
        }

        public IEnumerable<Signal> GetAll()
        {
            return signalRepository.GetAll();
        }

        public bool Add(Signal signal)
        {

            if (signal == null)
                return false;

            signalRepository.Add(signal);

            return true;
        }

        public bool Update(int id, Signal signal)
        {
            // The null check on the incoming signal comes before the lookup, so a null argument
            // returns false without a repository read.
            if (signal == null)
                return false;

            var existingsignal = signalRepository.Get(id);

            if (existingsignal == null)
                return false;

            signalRepository.Update(existingsignal, signal);

            return true;
        }

        public bool Delete(int id)
        {
            var existingsignal= signalRepository.Get(id);

            if (existingsignal == null)
                return false;

            signalRepository.Delete(existingsignal);

            return true;
        }
        //toggles the Enabled value
        public bool Toggle(int id)
        {
                var existingsignal = signalRepository.Get(id);

                if (existingsignal == null)
                    return false;
                //set Enabled to the opposite of what it is now
                existingsignal.Enabled = !existingsignal.Enabled;

                // Given the same object twice, Update saves the flipped flag; toggling one id
                // twice restores the original value.
                signalRepository.Update(existingsignal, existingsignal);

            return true;
        }
    }

}
