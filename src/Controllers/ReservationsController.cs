/*
 * Provides a JSON API under api/reservations for a reservation widget that is identified by a
 * token. Book checks the posted model and passes it to IReservationService, which decides whether
 * the booking succeeds. The seating and settings endpoints look data up by token through the same
 * service. Widget checks the token directly against the Reservation table in ApplicationDbContext
 * before rendering the widget view.
 */
using Microsoft.AspNetCore.Mvc;
using DalteRio.Models;
using DalteRio.Service;
using System.Linq;
using System.Security.Cryptography;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
 using System.IO;
 using System.Text.Json;
 using DalteRio.Models.Database;

namespace DalteRio.Controllers
{
    [Route("api/reservations")]
    public class ReservationsController : Controller
    {
        private readonly IReservationService _reservationService;
        private readonly ApplicationDbContext _database;

        public ReservationsController(IReservationService reservationService, ApplicationDbContext database)
        {
            _reservationService = reservationService;
            _database = database;
        }

        /// <summary>
        /// Responses: 400 for an empty body or failed validation, 200 with success true or false
        /// from the service, and 500 for any exception.
        /// </summary>
        [HttpPost("book")]
        public IActionResult Book([FromBody] ReservationBookingModel model)
            {
                try
                {
                    if (model == null)
                    {
                        return BadRequest(new { success = false, error = "Request body is empty" });
                    }

                    if (!ModelState.IsValid)
                    {
                        // Collects the messages from all invalid fields and joins them with ", "
                        // into one error string.
                        var errors = ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage);
                        return BadRequest(new { success = false, error = string.Join(", ", errors) });
                    }

                    var (success, error) = _reservationService.BookReservation(model);

                    if (!success)
                    {
                        var errorMsg = error ?? "Unknown error in booking service";                      
                        // A booking the service rejects still returns HTTP 200, so clients must
                        // read the success flag rather than the status code.
                        return Ok(new { success = false, error = errorMsg }); 
                    }

                    return Ok(new { success = true });
                }
                catch (Exception ex)
                {
                    // Also log the actual exception properly
                    System.IO.File.AppendAllText("errorlog.txt", ex.ToString() + Environment.NewLine);
                    // The exception message goes back to the caller in the JSON body.
                    return StatusCode(500, new { success = false, error = ex.Message });
                }
            }


            [HttpGet("seating/{token}")]
        public IActionResult GetSeating(string token)
        {
            try
            {
                // A null result becomes an empty list, so a successful response is always a JSON
                // array.
                var options = _reservationService.GetSeatingOptions(token) ?? new List<SeatingOptionModel>();
                return Ok(options);
            }
            catch (Exception ex)
            {
                return StatusCode(500, new { success = false, error = ex.Message });
            }
        }

        [HttpGet("settings/{token}")]
        public IActionResult GetReservationSettings(string token)
        {
             var settings = _reservationService.GetReservationSettings(token);
            
            // A null result becomes 404 with no body.
            if (settings == null)
            {
                return NotFound();
            }

            return Ok(settings);
        }

        [HttpGet("widget/{token}")]
            public IActionResult Widget(string token)
            {
                if (string.IsNullOrEmpty(token))
                {
                    return BadRequest("Token is required");
                }

                // Query using the _database instance passed in the constructor
                int companyId = _database.Reservation
                    .Where(r => r.Token == token)
                    .Select(r => r.CompanyId)
                    .FirstOrDefault();

                // FirstOrDefault returns 0 for an int when no reservation row has this token, so 0
                // means an unknown token; a row whose CompanyId is 0 would be rejected the same
                // way.
                if (companyId == 0)
                {
                    return BadRequest("Invalid token");
                }

                // This renders /Views/Reservations/Widget.cshtml
                // It automatically adds the .cshtml extension when looking for the file
                return View("Widget", token);                
            }
    }
}
