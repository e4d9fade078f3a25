const words = document.querySelectorAll('#words span');
const input = document.getElementById('wordInput');
const scoreForm = document.getElementById('scoreForm');
const modal = document.getElementById('modal');
let index = 0;
let secondsLeft = 60;
let timer = null;
let requests = Promise.resolve();

function markCurrentWord() {
    words.forEach((word, i) => word.classList.toggle('current', i === index));
}

function tick() {
    secondsLeft--;
    document.getElementById('seconds').textContent = secondsLeft;
    if (secondsLeft > 0) return;
    clearInterval(timer);
    input.disabled = true;
    scoreForm.hidden = false;
}

input.addEventListener('keydown', e => {
    if (e.key !== ' ') return;
    e.preventDefault();
    const word = input.value.trim();
    if (!word) return;
    if (!timer) timer = setInterval(tick, 1000);
    input.value = '';
    index++;
    markCurrentWord();
    // One request after the other, so the server sees the words in the order they were typed.
    requests = requests
        .then(() => fetch('/Home/ValidateWord?wordInput=' + encodeURIComponent(word)))
        .then(response => response.json())
        .then(result => document.getElementById('correct').textContent = result.data);
});

scoreForm.addEventListener('submit', e => {
    e.preventDefault();
    const name = document.getElementById('playerName').value;
    const email = document.getElementById('playerEmail').value;
    fetch('/Home/SubmitScore?name=' + encodeURIComponent(name) + '&email=' + encodeURIComponent(email))
        .then(response => response.json())
        .then(result => document.getElementById('answer').textContent = result.data);
});

document.getElementById('highscores').addEventListener('click', () => {
    fetch('/Home/GetHighscoreModal')
        .then(response => response.text())
        .then(html => {
            document.getElementById('modalContent').innerHTML = html;
            modal.hidden = false;
        });
});

document.getElementById('closeModal').addEventListener('click', () => modal.hidden = true);

markCurrentWord();
