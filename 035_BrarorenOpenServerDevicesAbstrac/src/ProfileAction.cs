/*
 * A profile action is an id, a method name and positional parameters keyed by int index;
 * SendProfileActionRequest wraps one such action for sending.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SendProfileActionRequest  
    {
        public ProfileAction ProfileAction
        {
            get; set;
        }
        
        public SendProfileActionRequest()
        {
        }

        public SendProfileActionRequest(ProfileAction action)
        {
            this.ProfileAction = action;
        }
    }

    public class ProfileAction
    {
        public int Id { get; set; }

        public string MethodName { get; set; }

        public Dictionary<int, String> Parameters { get; set; }

        /// <summary>
        /// Starts with an empty Parameters dictionary, unlike the request's parameterless
        /// constructor, which leaves ProfileAction null.
        /// </summary>
        public ProfileAction()
        {
            Parameters = new Dictionary<int, string>();
        }

        public ProfileAction(int id, string method, Dictionary<int, String> param)
        {
            Id = id;
            MethodName = method;
            Parameters = param;
        }
    }
}
